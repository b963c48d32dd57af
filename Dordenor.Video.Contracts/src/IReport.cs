using System.Collections.Generic;
using Dordenor.Video.Contracts.Messages;

namespace Dordenor.Video.Contracts
{
  /// <summary>
  /// Report type with configuration, saved parameter metadata and generation.
  /// </summary>
  public interface IReport
  {
    /// <summary>
    /// Returns simple report settings used for basic configuration (eg. list of available report time parameters)
    /// </summary>
    /// <returns><see cref="ReportConfiguration"/> with simple report configuration</returns>
    ReportConfiguration GetConfiguration();

    /// <summary>
    /// Returns list of metadata for Xmls parameters to be saved
    /// </summary>
    /// <returns>List of report parameters metadata</returns>
    List<ReportParameterMetadata> GetParameterMetadata();

    string GetDisplayName(List<ReportParameterMetadata> metadata);

    /// <summary>
    /// Generates from a stored report item id, not from raw parameters.
    /// </summary>
    GenerateReportResponse Generate(int reportItemId);
  }
}
