/*
 * Drives Android picture-in-picture for the player fragment found in the current activity's
 * support fragment manager. StartAsync checks availability, enters PiP at a 16:9 aspect ratio and
 * starts a media playback foreground service. When the platform reports a mode change,
 * OnPictureInPictureModeChanged records the new state in shared app data. It then executes named
 * player events: one to transform into PiP, and on exit either destroying the player scope or
 * returning to the app, chosen by the fragment's lifecycle state.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.OS;
using Android.Util;
using AndroidX.Fragment.App;
using AndroidX.Lifecycle;
using VellaTix.Sdk.Abstractions.LiveData;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Lib.Droid.Fragments;
using VellaTix.Sdk.Portable.Data;

namespace VellaTix.Sdk.XF.Droid.Services.Implementations;

public class PlayerDroidPictureInPictureService : IPictureInPictureService
{
    private readonly IPlayerEventFactory playerEventFactory;
    private readonly IDeviceConfig deviceConfig;
    private readonly IAppDataContainer<CalleLinAppData> appDataContainer;
    private readonly IDroidMediaPlaybackForegroundService droidMediaPlaybackForegroundService;

    public event EventHandler Started; 
    public event EventHandler Stopped;

    /// <summary>
    /// Looked up on every access, so it follows whichever activity is current; it is null when that
    /// activity is not a FragmentActivity or holds no DroidPlayerFragment.
    /// </summary>
    public DroidPlayerFragment? PlayerFragment => (Xamarin.Essentials.Platform.CurrentActivity as FragmentActivity)?.SupportFragmentManager.Fragments.OfType<DroidPlayerFragment>().FirstOrDefault();

    public PlayerDroidPictureInPictureService(IPlayerEventFactory playerEventFactory, IDeviceConfig deviceConfig, IAppDataContainer<CalleLinAppData> appDataContainer, IDroidMediaPlaybackForegroundService droidMediaPlaybackForegroundService)
    {
        this.playerEventFactory = playerEventFactory;
        this.deviceConfig = deviceConfig;
        this.appDataContainer = appDataContainer;
        this.droidMediaPlaybackForegroundService = droidMediaPlaybackForegroundService;
    }

    public Task StartAsync()
    {
        if (!IsAvailable())
        {
            return Task.CompletedTask;
        }
        
        var pictureInPictureParams = new PictureInPictureParams.Builder()
            .SetAspectRatio(new Rational(16, 9))
            .Build();
        (PlayerFragment.Activity)?.EnterPictureInPictureMode(pictureInPictureParams);
        
        // The foreground service is stopped again in OnPictureInPictureModeChanged when PiP mode
        // ends.
        droidMediaPlaybackForegroundService.Start();
        
        return Task.CompletedTask;
    }

    public async Task StopAsync()
    {
        await playerEventFactory.ExecuteAsync("DestroyPlayerScope");
    }

    public void Metadata(AssetLiveData asset)
    {
    }

    public async void OnPictureInPictureModeChanged(bool isInPictureInPictureMode)
    {
        // Stored for both entering and leaving PiP, before any player event is executed.
        appDataContainer.Data.IsPictureInPictureActive = isInPictureInPictureMode;

        if (isInPictureInPictureMode)
        {
            await playerEventFactory.ExecuteAsync("TransformToPictureInPictureModeCommand");
        }
        else
        {
            droidMediaPlaybackForegroundService.Stop();
            
            // Created means the fragment is stopped rather than started or resumed, which leads to
            // destroying the player scope through StopAsync; any other state sends
            // BackToAppFromPiP instead.
            if (PlayerFragment.Lifecycle.CurrentState == Lifecycle.State.Created)
            {
                await StopAsync();
            }
            else
            {
                await playerEventFactory.ExecuteAsync("BackToAppFromPiP");
            }
        }
    }

    public bool IsAvailable()
    {
        // API level 26 (Android 8.0) is where PictureInPictureParams and EnterPictureInPictureMode
        // with params became available.
        return deviceConfig.IsPiPEnabled && PlayerFragment != null && (int)Build.VERSION.SdkInt >= 26;
    }

    public bool IsActive()
    {
        // Reads the current activity directly rather than going through PlayerFragment.
        return Xamarin.Essentials.Platform.CurrentActivity.IsInPictureInPictureMode;
    }
}
