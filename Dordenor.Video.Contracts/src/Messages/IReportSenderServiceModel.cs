namespace Dordenor.Video.Contracts.Messages
{
	/// <summary>
	/// Settings for delivering a finished report; ServiceConfiguration must match the kind of
	/// service named in ServiceName.
	/// </summary>
	public interface IReportSenderServiceModel
	{
		/// <summary>
		/// Name of the service for sending reports like "cls:ES" where "cls:ES" refers to Elasticsearch.
		/// </summary>
		string ServiceName { set; get; }

		/// <summary>
		/// Serialized configuration of the report sending service. This has to correspond to the type of the service.
		/// </summary>
		ReportSenderConfig ServiceConfiguration { set; get; }

		/// <summary>
		/// Indicates whether we have to send a report through a report sender service.
		/// </summary>
		bool SendReport { set; get; }

		/// <summary>
		/// What's the recipient of the report? Could be a cellphone number, email etc. We decide, how
		/// to send the report based on the format of this string.
		/// </summary>
		string Recipient { set; get; }

		/// <summary>
		/// Some report contents can be more than one file. In this case, check this property to define
		/// <para>Whether we should send a report as a separate file or whether we should pack it into an archive file before sending it.</para>
		/// <para>This isn't applicable in all report services (e.g. push notifications etc.)</para>
		/// </summary>
		bool PackToArchive { set; get; }
	}
}
