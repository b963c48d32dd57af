/*
 * Shows and hides a blocking message on the player. Showing the message also mutes the player, and
 * hiding it clears the message and unmutes. The player controller is resolved lazily from the
 * player manager's scope.
 */
using System;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Sentry.Data;
using Belberel.Sdk.Abstractions.Controllers;
using VellaTix.Sdk.Abstractions.Services;

namespace Belberel.Sdk.Portable.Services.Implementations
{
	public class BlockedAuditionOnPlayerManager : IBlockedAuditionOnPlayerManager
	{
		private readonly IPlayerManagerService playerManagerService;

		private IPlayerController playerController;

		private IPlayerController PlayerController
		{
			get
			{
				// Resolves only while the player scope is live. A failure is reported as a warning
				// and yields null, leaving the field unset so the next access tries again.
				if (playerController == null && playerManagerService.PlayerScopeIsLife)
				{
					try
					{
						playerController = playerManagerService.Resolve<IPlayerController>();
					}
					catch (Exception ex)
					{
						ex.SendToSentry(ErrorLevel.Warning);
						return null;
					}
				}
				return playerController;
			}
		}

		public BlockedAuditionOnPlayerManager(IPlayerManagerService playerManagerService)
		{
			this.playerManagerService = playerManagerService;
		}

		public void HideMessageOnPlayer()
		{
			if (PlayerController != null)
			{
				PlayerController.Model.IsMessageVisible = false;
				PlayerController.Model.MessageCodename = string.Empty;
				PlayerController.Unmute();
			}
		}

		public void ShowMessageOnPlayer(string messageCodename)
		{
			// Unlike hiding, showing also requires the player to be active.
			if (PlayerController != null && PlayerController.GetIsActive())
			{
				PlayerController.Model.IsMessageVisible = true;
				PlayerController.Model.MessageCodename = messageCodename;
				PlayerController.Mute();
			}
		}
	}
}
