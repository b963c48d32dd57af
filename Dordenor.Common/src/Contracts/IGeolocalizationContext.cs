namespace Dordenor.Common.Contracts
{
    /// <summary>
    /// An abstraction which allows new geolocalizations to be introduced.
    /// </summary>
    public interface IGeolocalizationContext
    {
        /// <summary>
        /// Gets or sets the IP of the client.
        /// </summary>
        /// <value>
        /// The IP of the client.
        /// </value>
        string Ip { get; set; }

        /// <summary>
        /// Gets or sets the latitude.
        /// </summary>
        /// <value>
        /// The latitude.
        /// </value>
        double? Latitude { get; set; }

        /// <summary>
        /// Gets or sets the longitude.
        /// </summary>
        /// <value>
        /// The longitude.
        /// </value>
        double? Longitude { get; set; }
    }
}
