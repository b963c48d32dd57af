namespace VellaTix.Sdk.Abstractions.Services
{
    /// <summary>
    /// Service providing certificate for the FairPlay DRM.
    /// </summary>
    public interface IPlayerCertificateService
    {
        /// <summary>
        /// Gets the FairPlay DRM certificate.
        /// </summary>
        /// <returns>The FairPlay DRM certificate.</returns>
        string GetFairPlayCertificate();
    }
}
