using System;
using System.Collections.Generic;

namespace Dordenor.Video.Contracts
{
  /// <summary>
  /// Source of analytics aggregates read over a time range.
  /// </summary>
  public interface IAnalyticsSource
  {
    /// <summary>
    /// Returns collection of aggregate entries appended between given timestamps
    /// </summary>
    /// <param name="from">Beginning timestamp of lookup range</param>
    /// <param name="to">Ending timestamp of lookup range</param>
    /// <returns>Collection of <see cref="AnalyticsAggregateEntry"/></returns>
    IEnumerable<AnalyticsAggregateEntry> GetAggregates(DateTime from, DateTime to);
  }
}
