/*
 * Expands one TileLayoutDescription into a sequence of them. Also builds layout-kind strings from
 * a base kind, using either TileSize and ImageRole or TemplateSizeEnum and ImageRoleEnum.
 */
using System.Collections.Generic;
using Dordenor.Modules.Mobile.Data;
using Dordenor.Modules.Mobile.Tiles;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Models;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ITilesLayoutService
	{
		IEnumerable<TileLayoutDescription> GenerateTileLayouts(TileLayoutDescription layoutDescription);
		string GetLayoutKind(string baseLayoutKind, TileSize size, ImageRole imageRole);
		string GetLayoutKind(string baseLayoutKind, TemplateSizeEnum templateSizeEnum, ImageRoleEnum imageRoleEnum);
	}
}
