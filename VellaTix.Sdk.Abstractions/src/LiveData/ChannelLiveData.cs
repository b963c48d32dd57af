/*
 * Holds one channel's display data (codename, ids, title, logo URLs, order and publish flag) as a
 * Realm embedded object. It is filled either from a channel tile DTO plus a chosen main image and
 * logo roles, or field by field from a TileChannel. DeepClone makes a new standalone copy.
 */
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects.Tiles;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using PropertyChanged;
using Realms;
using System.Linq;

namespace VellaTix.Sdk.Abstractions.LiveData
{
	[Preserve(AllMembers = true)]
	public class ChannelLiveData : EmbeddedObject, IChannelLogoTheme
	{
		[Preserve] public ChannelLiveData()
		{
		}

		/// <summary>
		/// LogoUrl comes from mainImage, or stays null when it is null. The dark and light logo
		/// URLs take the first DTO image whose Role equals the given role; a null or empty role
		/// leaves them null. LogoColorPrimaryUrl, LogoForDetails, LogoAndroidTvUrl and
		/// CroppedChannelIcon are not set here, and IsPublished stays false.
		/// </summary>
		public ChannelLiveData(IVellaTixChannelTileDto vellaTixChannelTileDto, TileImage mainImage, string lightLogoRole, string darkLogoRole)
		{
			this.Codename = vellaTixChannelTileDto.Codename;
			this.TileId = vellaTixChannelTileDto.Id;
			// Id takes the DTO's OriginEntityId, while the DTO's own Id goes to TileId.
			this.Id = vellaTixChannelTileDto.OriginEntityId;
			this.Title = vellaTixChannelTileDto.Title;
			this.LogoUrl = mainImage?.Url;
			if (!string.IsNullOrEmpty(darkLogoRole))
				this.LogoUrlOnDark = vellaTixChannelTileDto.Images.FirstOrDefault(x => x.Role.Equals(darkLogoRole))?.Url;
			if (!string.IsNullOrEmpty(lightLogoRole))
				this.LogoUrlOnLight = vellaTixChannelTileDto.Images.FirstOrDefault(x => x.Role.Equals(lightLogoRole))?.Url;
			this.OrderNumber = vellaTixChannelTileDto.OrderNumber;
		}

		public ChannelLiveData(TileChannel tileChannel)
		{
			// A null tileChannel gives an instance with all default values instead of throwing.
			if (tileChannel == null)
			{
				return;
			}
			
			// CroppedChannelIcon is not copied from the TileChannel and stays null.
			this.Codename = tileChannel.Codename;
			this.TileId = tileChannel.TileId;
			this.Id = tileChannel.Id;
			this.Title = tileChannel.Title;
			this.LogoUrl = tileChannel.LogoUrl;
			this.LogoColorPrimaryUrl = tileChannel.LogoColorPrimaryUrl;
			this.LogoForDetails = tileChannel.LogoForDetails;
			this.LogoAndroidTvUrl = tileChannel.LogoAndroidTvUrl;
			this.OrderNumber = tileChannel.OrderNumber;
			this.IsPublished = tileChannel.IsPublished;
			this.LogoUrlOnDark = tileChannel.LogoUrlOnDark;
			this.LogoUrlOnLight = tileChannel.LogoUrlOnLight;
		}

		/// <summary>
		/// DoNotNotify keeps PropertyChanged from weaving change notifications for this property.
		/// </summary>
		[DoNotNotify, Preserve]
		public string Codename { get; set; }
		[DoNotNotify, Preserve]
		public string TileId { get; set; }
		[DoNotNotify, Preserve]
		public int Id { get; set; }
		[DoNotNotify, Preserve]
		public string Title { get; set; }
		[DoNotNotify, Preserve]
		public string LogoUrl { get; set; }
		[DoNotNotify, Preserve]
		public string CroppedChannelIcon { get; set; }
		[DoNotNotify, Preserve]
		public string LogoColorPrimaryUrl { get; set; }
		[DoNotNotify, Preserve]
		public string LogoForDetails { get; set; }
		[DoNotNotify, Preserve]
		public string LogoAndroidTvUrl { get; set; }
		[DoNotNotify, Preserve]
		public string LogoUrlOnLight { get; set; }
		[DoNotNotify, Preserve]
		public string LogoUrlOnDark { get; set; }
		[DoNotNotify, Preserve]
		public int OrderNumber { get; set; }
		[DoNotNotify, Preserve]
		public bool IsPublished { get; set; }

		/// <summary>
		/// Copies all thirteen properties, including CroppedChannelIcon, into an instance built
		/// with the parameterless constructor, so the copy is not tied to any realm.
		/// </summary>
		public ChannelLiveData DeepClone()
		{
			return new ChannelLiveData()
			{
				Codename = this.Codename,
				TileId = this.TileId,
				Id = this.Id,
				Title = this.Title,
				LogoUrl = this.LogoUrl,
				CroppedChannelIcon = this.CroppedChannelIcon,
				LogoColorPrimaryUrl = this.LogoColorPrimaryUrl,
				LogoForDetails = this.LogoForDetails,
				LogoAndroidTvUrl = this.LogoAndroidTvUrl,
				OrderNumber = this.OrderNumber,
				IsPublished = this.IsPublished,
				LogoUrlOnDark = this.LogoUrlOnDark,
				LogoUrlOnLight = this.LogoUrlOnLight
			};
		}
	}
}
