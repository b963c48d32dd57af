/*
 * Declares the C# side of ExoPlayer's Java player interface and three of its nested component
 * interfaces, so managed code can call a Java player object or implement one. Each member carries
 * a Register attribute with three parts: the Java method name, its JNI signature, and a connector
 * string. The runtime finds the Java method from the name and signature. The connector names a
 * static handler on an invoker type, given by assembly-qualified name, that carries calls coming
 * from Java. Objects returned as these interfaces, such as AudioComponent or DeviceComponent, are
 * wrapped by the invoker named in that interface's type-level attribute. The interfaces declare no
 * fields, so all state lives in whatever object implements them.
 */
using Com.Google.Android.Exoplayer2.Analytics;
using Com.Google.Android.Exoplayer2.Audio;
using Com.Google.Android.Exoplayer2.Decoder;
using Com.Google.Android.Exoplayer2.Metadata;
using Com.Google.Android.Exoplayer2.Source;
using Com.Google.Android.Exoplayer2.Text;
using Com.Google.Android.Exoplayer2.Trackselection;
using Com.Google.Android.Exoplayer2.Upstream;
using Com.Google.Android.Exoplayer2.Util;
using Com.Google.Android.Exoplayer2.Video;
using Com.Google.Android.Exoplayer2.Video.Spherical;

namespace Com.Google.Android.Exoplayer2
{
    /// <summary>
    /// The type-level registration maps this interface to the Java type
    /// com/google/android/exoplayer2/ExoPlayer. The third argument names the invoker class the
    /// runtime uses when a Java object has to be presented as IExoPlayer. It extends IPlayer, so
    /// these members sit on top of the base player API. IJavaObject and IJavaPeerable tie every
    /// implementation to a Java peer, which in Xamarin.Android means deriving from
    /// Java.Lang.Object.
    /// </summary>
    [global::Android.Runtime.Register("com/google/android/exoplayer2/ExoPlayer", "", "Com.Google.Android.Exoplayer2.IExoPlayerInvoker")]
    public interface IExoPlayer : IPlayer, global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// Read-only, because only a getter is registered. The JNI return type
        /// ExoPlayer$AudioComponent uses $ to mark a nested Java type, which the binding flattens
        /// into the separate IExoPlayerAudioComponent declared below.
        /// </summary>
        IExoPlayerAudioComponent AudioComponent
        {
            // Connector strings have the form HandlerMethod:InvokerType, AssemblyName. If this
            // assembly or the invoker type is renamed without updating every connector, calls from
            // Java into managed implementations can no longer resolve their handler.
            [global::Android.Runtime.Register("getAudioComponent", "()Lcom/google/android/exoplayer2/ExoPlayer$AudioComponent;", "GetGetAudioComponentHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }

        /// <summary>
        /// Returns the Java DecoderCounters object for audio. VideoDecoderCounters below has the
        /// identical JNI return type, so only the Java method name decides which decoder's counters
        /// come back.
        /// </summary>
        DecoderCounters AudioDecoderCounters
        {
            [global::Android.Runtime.Register("getAudioDecoderCounters", "()Lcom/google/android/exoplayer2/decoder/DecoderCounters;", "GetGetAudioDecoderCountersHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }

        /// <summary>
        /// AudioFormat and VideoFormat both return the same Java Format class. Which track the
        /// value describes is fixed only by the registered getter name.
        /// </summary>
        Format AudioFormat
        {
            [global::Android.Runtime.Register("getAudioFormat", "()Lcom/google/android/exoplayer2/Format;", "GetGetAudioFormatHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }

        int AudioSessionId
        {
            [global::Android.Runtime.Register("getAudioSessionId", "()I", "GetGetAudioSessionIdHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;

            [global::Android.Runtime.Register("setAudioSessionId", "(I)V", "GetSetAudioSessionId_IHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            set;
        }

        IClock Clock
        {
            [global::Android.Runtime.Register("getClock", "()Lcom/google/android/exoplayer2/util/Clock;", "GetGetClockHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }

        /// <summary>
        /// Returns the nested ExoPlayer$DeviceComponent, bound below as IExoPlayerDeviceComponent.
        /// That component exposes device volume and mute state.
        /// </summary>
        IExoPlayerDeviceComponent DeviceComponent
        {
            [global::Android.Runtime.Register("getDeviceComponent", "()Lcom/google/android/exoplayer2/ExoPlayer$DeviceComponent;", "GetGetDeviceComponentHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }

        /// <summary>
        /// JNI Z is a Java boolean, and both accessors are registered, so the value round-trips
        /// through getPauseAtEndOfMediaItems and setPauseAtEndOfMediaItems.
        /// </summary>
        bool PauseAtEndOfMediaItems
        {
            [global::Android.Runtime.Register("getPauseAtEndOfMediaItems", "()Z", "GetGetPauseAtEndOfMediaItemsHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;

            [global::Android.Runtime.Register("setPauseAtEndOfMediaItems", "(Z)V", "GetSetPauseAtEndOfMediaItems_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            set;
        }

        /// <summary>
        /// Written with global:: so that Android.OS.Looper resolves to the platform class. Without
        /// the prefix, a name from the ExoPlayer namespaces imported at the top could capture it.
        /// </summary>
        global::Android.OS.Looper PlaybackLooper
        {
            [global::Android.Runtime.Register("getPlaybackLooper", "()Landroid/os/Looper;", "GetGetPlaybackLooperHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }

        /// <summary>
        /// Pairs with GetRendererType, whose index argument ranges from 0 to RendererCount - 1. For
        /// example, with 3 renderers the valid indexes are 0, 1 and 2.
        /// </summary>
        int RendererCount
        {
            [global::Android.Runtime.Register("getRendererCount", "()I", "GetGetRendererCountHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }

        /// <summary>
        /// The type is fully qualified because the property has the same name as its type.
        /// Qualifying removes any doubt that the declaration refers to the SeekParameters class.
        /// </summary>
        Com.Google.Android.Exoplayer2.SeekParameters SeekParameters
        {
            [global::Android.Runtime.Register("getSeekParameters", "()Lcom/google/android/exoplayer2/SeekParameters;", "GetGetSeekParametersHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;

            [global::Android.Runtime.Register("setSeekParameters", "(Lcom/google/android/exoplayer2/SeekParameters;)V", "GetSetSeekParameters_Lcom_google_android_exoplayer2_SeekParameters_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            set;
        }

        /// <summary>
        /// IExoPlayerAudioComponent registers the same Java getter and setter names. The connectors
        /// here point at IExoPlayerInvoker instead, so each interface dispatches through its own
        /// invoker.
        /// </summary>
        bool SkipSilenceEnabled
        {
            [global::Android.Runtime.Register("getSkipSilenceEnabled", "()Z", "GetGetSkipSilenceEnabledHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;

            [global::Android.Runtime.Register("setSkipSilenceEnabled", "(Z)V", "GetSetSkipSilenceEnabled_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            set;
        }

        TrackSelector TrackSelector
        {
            [global::Android.Runtime.Register("getTrackSelector", "()Lcom/google/android/exoplayer2/trackselection/TrackSelector;", "GetGetTrackSelectorHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }

        /// <summary>
        /// A plain int carries the Java constant. No enum limits the values on the C# side, so any
        /// out-of-range number is only rejected, if at all, by the Java implementation.
        /// </summary>
        int VideoChangeFrameRateStrategy
        {
            [global::Android.Runtime.Register("getVideoChangeFrameRateStrategy", "()I", "GetGetVideoChangeFrameRateStrategyHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;

            [global::Android.Runtime.Register("setVideoChangeFrameRateStrategy", "(I)V", "GetSetVideoChangeFrameRateStrategy_IHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            set;
        }

        /// <summary>
        /// Returns the nested ExoPlayer$VideoComponent. It is read-only, since only
        /// getVideoComponent is registered.
        /// </summary>
        IExoPlayerVideoComponent VideoComponent
        {
            [global::Android.Runtime.Register("getVideoComponent", "()Lcom/google/android/exoplayer2/ExoPlayer$VideoComponent;", "GetGetVideoComponentHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }

        DecoderCounters VideoDecoderCounters
        {
            [global::Android.Runtime.Register("getVideoDecoderCounters", "()Lcom/google/android/exoplayer2/decoder/DecoderCounters;", "GetGetVideoDecoderCountersHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }

        Format VideoFormat
        {
            [global::Android.Runtime.Register("getVideoFormat", "()Lcom/google/android/exoplayer2/Format;", "GetGetVideoFormatHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }

        /// <summary>
        /// Like VideoChangeFrameRateStrategy, this is a raw Java int constant with a registered
        /// getter and setter, (I)V for the setter.
        /// </summary>
        int VideoScalingMode
        {
            [global::Android.Runtime.Register("getVideoScalingMode", "()I", "GetGetVideoScalingModeHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            get;

            [global::Android.Runtime.Register("setVideoScalingMode", "(I)V", "GetSetVideoScalingMode_IHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
            set;
        }


        /// <summary>
        /// The Java name is registered exactly as written, starting with a capital letter. JNI
        /// lookup is case-sensitive, so the Java type must declare UpdateDeviceMuted with signature
        /// (Z)V for this binding to resolve. The same holds for the other Update methods below.
        /// </summary>
        [global::Android.Runtime.Register("UpdateDeviceMuted", "(Z)V", "GetUpdateDeviceMuted_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void UpdateDeviceMuted(bool muted);

        /// <summary>
        /// (I)V means a single Java int argument and no return value.
        /// </summary>
        [global::Android.Runtime.Register("UpdateDeviceVolume", "(I)V", "GetUpdateDeviceVolume_IHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void UpdateDeviceVolume(int volume);

        /// <summary>
        /// The bool argument crosses as JNI Z. Managed true and false map to Java true and false.
        /// </summary>
        [global::Android.Runtime.Register("UpdatePlayWhenReady", "(Z)V", "GetUpdatePlayWhenReady_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void UpdatePlayWhenReady(bool playWhenReady);

        /// <summary>
        /// The repeat mode travels as a raw int with signature (I)V. No managed type restricts it
        /// to the player's defined modes.
        /// </summary>
        [global::Android.Runtime.Register("UpdateRepeatMode", "(I)V", "GetUpdateRepeatMode_IHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void UpdateRepeatMode(int repeatMode);


        /// <summary>
        /// Registered with signature (Z)V, taking one boolean.
        /// </summary>
        [global::Android.Runtime.Register("UpdateShuffleModeEnabled", "(Z)V", "GetUpdateShuffleModeEnabled_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void UpdateShuffleModeEnabled(bool shuffleModeEnabled);

        /// <summary>
        /// F is a 32-bit Java float, matching C# float, so no precision is lost crossing the
        /// boundary.
        /// </summary>
        [global::Android.Runtime.Register("UpdateVolume", "(F)V", "GetUpdateVolume_FHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void UpdateVolume(float volume);


        /// <summary>
        /// The listener crosses to Java as its Java peer. To stop callbacks, pass the same instance
        /// to RemoveAnalyticsListener.
        /// </summary>
        [global::Android.Runtime.Register("addAnalyticsListener", "(Lcom/google/android/exoplayer2/analytics/AnalyticsListener;)V", "GetAddAnalyticsListener_Lcom_google_android_exoplayer2_analytics_AnalyticsListener_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void AddAnalyticsListener(IAnalyticsListener listener);

        /// <summary>
        /// Adds a listener for the nested Java interface ExoPlayer$AudioOffloadListener. Pair it
        /// with RemoveAudioOffloadListener, passing the same instance.
        /// </summary>
        [global::Android.Runtime.Register("addAudioOffloadListener", "(Lcom/google/android/exoplayer2/ExoPlayer$AudioOffloadListener;)V", "GetAddAudioOffloadListener_Lcom_google_android_exoplayer2_ExoPlayer_AudioOffloadListener_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void AddAudioOffloadListener(IExoPlayerAudioOffloadListener listener);

        /// <summary>
        /// Takes a Player$EventListener, the nested Java interface bound as IPlayerEventListener.
        /// Pair it with RemoveListener.
        /// </summary>
        [global::Android.Runtime.Register("addListener", "(Lcom/google/android/exoplayer2/Player$EventListener;)V", "GetAddListener_Lcom_google_android_exoplayer2_Player_EventListener_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void AddListener(IPlayerEventListener listener);

        /// <summary>
        /// The single-argument overload registers signature (MediaSource)V. The index overload
        /// below registers (I, MediaSource)V, and the JNI signature is what keeps the two apart on
        /// the Java side.
        /// </summary>
        [global::Android.Runtime.Register("addMediaSource", "(Lcom/google/android/exoplayer2/source/MediaSource;)V", "GetAddMediaSource_Lcom_google_android_exoplayer2_source_MediaSource_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void AddMediaSource(IMediaSource mediaSource);

        /// <summary>
        /// Here the int index comes first, matching the order in the JNI signature
        /// (ILcom/.../MediaSource;)V.
        /// </summary>
        [global::Android.Runtime.Register("addMediaSource", "(ILcom/google/android/exoplayer2/source/MediaSource;)V", "GetAddMediaSource_ILcom_google_android_exoplayer2_source_MediaSource_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void AddMediaSource(int index, IMediaSource mediaSource);

        /// <summary>
        /// The IList is passed to Java as a java.util.List. The JNI signature carries no element
        /// type because Java generics are erased, so only the C# declaration restricts elements to
        /// IMediaSource.
        /// </summary>
        [global::Android.Runtime.Register("addMediaSources", "(ILjava/util/List;)V", "GetAddMediaSources_ILjava_util_List_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void AddMediaSources(int index, global::System.Collections.Generic.IList<IMediaSource> mediaSources);

        /// <summary>
        /// The list-only overload is told apart from the indexed one by its signature
        /// (Ljava/util/List;)V, which has no leading I.
        /// </summary>
        [global::Android.Runtime.Register("addMediaSources", "(Ljava/util/List;)V", "GetAddMediaSources_Ljava_util_List_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void AddMediaSources(global::System.Collections.Generic.IList<IMediaSource> mediaSources);

        /// <summary>
        /// Takes no arguments and returns nothing. It is the counterpart of SetAuxEffectInfo.
        /// </summary>
        [global::Android.Runtime.Register("clearAuxEffectInfo", "()V", "GetClearAuxEffectInfoHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void ClearAuxEffectInfo();

        /// <summary>
        /// The listener type lives in the video.spherical Java package. That is why Video.Spherical
        /// is imported at the top.
        /// </summary>
        [global::Android.Runtime.Register("clearCameraMotionListener", "(Lcom/google/android/exoplayer2/video/spherical/CameraMotionListener;)V", "GetClearCameraMotionListener_Lcom_google_android_exoplayer2_video_spherical_CameraMotionListener_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void ClearCameraMotionListener(ICameraMotionListener listener);

        [global::Android.Runtime.Register("clearVideoFrameMetadataListener", "(Lcom/google/android/exoplayer2/video/VideoFrameMetadataListener;)V", "GetClearVideoFrameMetadataListener_Lcom_google_android_exoplayer2_video_VideoFrameMetadataListener_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void ClearVideoFrameMetadataListener(IVideoFrameMetadataListener listener);

        /// <summary>
        /// The target parameter is the nested Java interface PlayerMessage$Target, bound as
        /// PlayerMessage.ITarget. The return value is a PlayerMessage object created by the Java
        /// side.
        /// </summary>
        [global::Android.Runtime.Register("createMessage", "(Lcom/google/android/exoplayer2/PlayerMessage$Target;)Lcom/google/android/exoplayer2/PlayerMessage;", "GetCreateMessage_Lcom_google_android_exoplayer2_PlayerMessage_Target_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        PlayerMessage CreateMessage(PlayerMessage.ITarget target);

        /// <summary>
        /// Returns a Java boolean, ()Z, that reports offload sleep state. It is read alongside
        /// ExperimentalSetOffloadSchedulingEnabled.
        /// </summary>
        [global::Android.Runtime.Register("experimentalIsSleepingForOffload", "()Z", "GetExperimentalIsSleepingForOffloadHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        bool ExperimentalIsSleepingForOffload();

        [global::Android.Runtime.Register("experimentalSetOffloadSchedulingEnabled", "(Z)V", "GetExperimentalSetOffloadSchedulingEnabled_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void ExperimentalSetOffloadSchedulingEnabled(bool offloadSchedulingEnabled);

        [global::Android.Runtime.Register("getRendererType", "(I)I", "GetGetRendererType_IHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        int GetRendererType(int index);

        /// <summary>
        /// The one-argument and three-argument Prepare overloads differ only in their JNI
        /// signatures, (MediaSource)V and (MediaSource;ZZ)V.
        /// </summary>
        [global::Android.Runtime.Register("prepare", "(Lcom/google/android/exoplayer2/source/MediaSource;)V", "GetPrepare_Lcom_google_android_exoplayer2_source_MediaSource_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void Prepare(IMediaSource mediaSource);

        /// <summary>
        /// Both flags are bool, so swapping resetPosition and resetState still compiles but changes
        /// what the call means. The JNI order is resetPosition, then resetState.
        /// </summary>
        [global::Android.Runtime.Register("prepare", "(Lcom/google/android/exoplayer2/source/MediaSource;ZZ)V", "GetPrepare_Lcom_google_android_exoplayer2_source_MediaSource_ZZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void Prepare(IMediaSource mediaSource, bool resetPosition, bool resetState);

        [global::Android.Runtime.Register("removeAnalyticsListener", "(Lcom/google/android/exoplayer2/analytics/AnalyticsListener;)V", "GetRemoveAnalyticsListener_Lcom_google_android_exoplayer2_analytics_AnalyticsListener_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void RemoveAnalyticsListener(IAnalyticsListener listener);

        [global::Android.Runtime.Register("removeAudioOffloadListener", "(Lcom/google/android/exoplayer2/ExoPlayer$AudioOffloadListener;)V", "GetRemoveAudioOffloadListener_Lcom_google_android_exoplayer2_ExoPlayer_AudioOffloadListener_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void RemoveAudioOffloadListener(IExoPlayerAudioOffloadListener listener);

        [global::Android.Runtime.Register("removeListener", "(Lcom/google/android/exoplayer2/Player$EventListener;)V", "GetRemoveListener_Lcom_google_android_exoplayer2_Player_EventListener_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void RemoveListener(IPlayerEventListener listener);

        [global::Android.Runtime.Register("retry", "()V", "GetRetryHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void Retry();

        /// <summary>
        /// Signature (AudioAttributes;Z)V. The bool flag is the second argument and decides whether
        /// the player handles audio focus.
        /// </summary>
        [global::Android.Runtime.Register("setAudioAttributes", "(Lcom/google/android/exoplayer2/audio/AudioAttributes;Z)V", "GetSetAudioAttributes_Lcom_google_android_exoplayer2_audio_AudioAttributes_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetAudioAttributes(AudioAttributes audioAttributes, bool handleAudioFocus);

        [global::Android.Runtime.Register("setAuxEffectInfo", "(Lcom/google/android/exoplayer2/audio/AuxEffectInfo;)V", "GetSetAuxEffectInfo_Lcom_google_android_exoplayer2_audio_AuxEffectInfo_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetAuxEffectInfo(AuxEffectInfo auxEffectInfo);

        [global::Android.Runtime.Register("setCameraMotionListener", "(Lcom/google/android/exoplayer2/video/spherical/CameraMotionListener;)V", "GetSetCameraMotionListener_Lcom_google_android_exoplayer2_video_spherical_CameraMotionListener_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetCameraMotionListener(ICameraMotionListener listener);

        /// <summary>
        /// A single boolean, (Z)V. The same pattern applies to SetHandleAudioBecomingNoisy and
        /// SetHandleWakeLock below.
        /// </summary>
        [global::Android.Runtime.Register("setForegroundMode", "(Z)V", "GetSetForegroundMode_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetForegroundMode(bool foregroundMode);


        [global::Android.Runtime.Register("setHandleAudioBecomingNoisy", "(Z)V", "GetSetHandleAudioBecomingNoisy_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetHandleAudioBecomingNoisy(bool handleAudioBecomingNoisy);

        [global::Android.Runtime.Register("setHandleWakeLock", "(Z)V", "GetSetHandleWakeLock_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetHandleWakeLock(bool handleWakeLock);

        /// <summary>
        /// Three overloads share this name and are separated by their second parameter: none, bool
        /// (Z) or long (J). JNI uses that letter to choose the Java method.
        /// </summary>
        [global::Android.Runtime.Register("setMediaSource", "(Lcom/google/android/exoplayer2/source/MediaSource;)V", "GetSetMediaSource_Lcom_google_android_exoplayer2_source_MediaSource_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetMediaSource(IMediaSource mediaSource);

        [global::Android.Runtime.Register("setMediaSource", "(Lcom/google/android/exoplayer2/source/MediaSource;Z)V", "GetSetMediaSource_Lcom_google_android_exoplayer2_source_MediaSource_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetMediaSource(IMediaSource mediaSource, bool resetPosition);

        /// <summary>
        /// An int literal converts implicitly to long but never to bool. So SetMediaSource(source,
        /// 0) binds to this overload, meaning a start position of 0 ms, not resetPosition false.
        /// </summary>
        [global::Android.Runtime.Register("setMediaSource", "(Lcom/google/android/exoplayer2/source/MediaSource;J)V", "GetSetMediaSource_Lcom_google_android_exoplayer2_source_MediaSource_JHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetMediaSource(IMediaSource mediaSource, long startPositionMs);


        /// <summary>
        /// As with AddMediaSources, the C# IList is passed as an untyped java.util.List. Its
        /// element type is enforced only in C#.
        /// </summary>
        [global::Android.Runtime.Register("setMediaSources", "(Ljava/util/List;)V", "GetSetMediaSources_Ljava_util_List_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetMediaSources(global::System.Collections.Generic.IList<IMediaSource> mediaSources);

        [global::Android.Runtime.Register("setMediaSources", "(Ljava/util/List;Z)V", "GetSetMediaSources_Ljava_util_List_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetMediaSources(global::System.Collections.Generic.IList<IMediaSource> mediaSources, bool resetPosition);

        /// <summary>
        /// Signature (Ljava/util/List;IJ)V takes an int window index followed by a long millisecond
        /// position. For example, (sources, 2, 5000L) asks for the third item at 5 seconds.
        /// </summary>
        [global::Android.Runtime.Register("setMediaSources", "(Ljava/util/List;IJ)V", "GetSetMediaSources_Ljava_util_List_IJHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetMediaSources(global::System.Collections.Generic.IList<IMediaSource> mediaSources, int startWindowIndex, long startPositionMs);

        [global::Android.Runtime.Register("setPriorityTaskManager", "(Lcom/google/android/exoplayer2/util/PriorityTaskManager;)V", "GetSetPriorityTaskManager_Lcom_google_android_exoplayer2_util_PriorityTaskManager_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetPriorityTaskManager(PriorityTaskManager priorityTaskManager);

        /// <summary>
        /// Takes the Java ShuffleOrder interface, bound as IShuffleOrder.
        /// </summary>
        [global::Android.Runtime.Register("setShuffleOrder", "(Lcom/google/android/exoplayer2/source/ShuffleOrder;)V", "GetSetShuffleOrder_Lcom_google_android_exoplayer2_source_ShuffleOrder_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetShuffleOrder(IShuffleOrder shuffleOrder);

        /// <summary>
        /// Takes a single boolean, (Z)V. Java-side code reads it when a call arrives on the wrong
        /// thread.
        /// </summary>
        [global::Android.Runtime.Register("setThrowsWhenUsingWrongThread", "(Z)V", "GetSetThrowsWhenUsingWrongThread_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetThrowsWhenUsingWrongThread(bool throwsWhenUsingWrongThread);

        /// <summary>
        /// Counterpart of ClearVideoFrameMetadataListener above.
        /// </summary>
        [global::Android.Runtime.Register("setVideoFrameMetadataListener", "(Lcom/google/android/exoplayer2/video/VideoFrameMetadataListener;)V", "GetSetVideoFrameMetadataListener_Lcom_google_android_exoplayer2_video_VideoFrameMetadataListener_Handler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetVideoFrameMetadataListener(IVideoFrameMetadataListener listener);

        /// <summary>
        /// The wake mode is a raw Java int constant, (I)V, with no managed enum to restrict its
        /// values.
        /// </summary>
        [global::Android.Runtime.Register("setWakeMode", "(I)V", "GetSetWakeMode_IHandler:Com.Google.Android.Exoplayer2.IExoPlayerInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetWakeMode(int wakeMode);
    }

    /// <summary>
    /// Binds the nested Java interface ExoPlayer$AudioComponent under a prefixed top-level C# name.
    /// Its connectors all point at IExoPlayerAudioComponentInvoker, not at the player's invoker.
    /// </summary>
    [global::Android.Runtime.Register("com/google/android/exoplayer2/ExoPlayer$AudioComponent", "", "Com.Google.Android.Exoplayer2.IExoPlayerAudioComponentInvoker")]
    public interface IExoPlayerAudioComponent : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// Read-only here, because only getAudioAttributes is registered. Attributes are written
        /// through SetAudioAttributes below.
        /// </summary>
        AudioAttributes AudioAttributes
        {
            [global::Android.Runtime.Register("getAudioAttributes", "()Lcom/google/android/exoplayer2/audio/AudioAttributes;", "GetGetAudioAttributesHandler:Com.Google.Android.Exoplayer2.IExoPlayerAudioComponentInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }

        int AudioSessionId
        {
            [global::Android.Runtime.Register("getAudioSessionId", "()I", "GetGetAudioSessionIdHandler:Com.Google.Android.Exoplayer2.IExoPlayerAudioComponentInvoker, Dordenor.Player.Native.Droid.Core")]
            get;

            [global::Android.Runtime.Register("setAudioSessionId", "(I)V", "GetSetAudioSessionId_IHandler:Com.Google.Android.Exoplayer2.IExoPlayerAudioComponentInvoker, Dordenor.Player.Native.Droid.Core")]
            set;
        }

        bool SkipSilenceEnabled
        {
            [global::Android.Runtime.Register("getSkipSilenceEnabled", "()Z", "GetGetSkipSilenceEnabledHandler:Com.Google.Android.Exoplayer2.IExoPlayerAudioComponentInvoker, Dordenor.Player.Native.Droid.Core")]
            get;

            [global::Android.Runtime.Register("setSkipSilenceEnabled", "(Z)V", "GetSetSkipSilenceEnabled_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerAudioComponentInvoker, Dordenor.Player.Native.Droid.Core")]
            set;
        }

        /// <summary>
        /// Only a getter is registered, so Volume cannot be set through this interface. On
        /// IExoPlayer, volume goes through UpdateVolume instead.
        /// </summary>
        float Volume
        {
            [global::Android.Runtime.Register("getVolume", "()F", "GetGetVolumeHandler:Com.Google.Android.Exoplayer2.IExoPlayerAudioComponentInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }


        [global::Android.Runtime.Register("clearAuxEffectInfo", "()V", "GetClearAuxEffectInfoHandler:Com.Google.Android.Exoplayer2.IExoPlayerAudioComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void ClearAuxEffectInfo();


        /// <summary>
        /// Same Java name and signature as the IExoPlayer member, but dispatched through this
        /// component's invoker.
        /// </summary>
        [global::Android.Runtime.Register("setAudioAttributes", "(Lcom/google/android/exoplayer2/audio/AudioAttributes;Z)V", "GetSetAudioAttributes_Lcom_google_android_exoplayer2_audio_AudioAttributes_ZHandler:Com.Google.Android.Exoplayer2.IExoPlayerAudioComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetAudioAttributes(AudioAttributes audioAttributes, bool handleAudioFocus);

        [global::Android.Runtime.Register("setAuxEffectInfo", "(Lcom/google/android/exoplayer2/audio/AuxEffectInfo;)V", "GetSetAuxEffectInfo_Lcom_google_android_exoplayer2_audio_AuxEffectInfo_Handler:Com.Google.Android.Exoplayer2.IExoPlayerAudioComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetAuxEffectInfo(AuxEffectInfo auxEffectInfo);
    }

    /// <summary>
    /// Binds ExoPlayer$DeviceComponent. It groups device-level volume and mute state, with the
    /// connectors pointing at IExoPlayerDeviceComponentInvoker.
    /// </summary>
    [global::Android.Runtime.Register("com/google/android/exoplayer2/ExoPlayer$DeviceComponent", "", "Com.Google.Android.Exoplayer2.IExoPlayerDeviceComponentInvoker")]
    public interface IExoPlayerDeviceComponent : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {
        /// <summary>
        /// Read-only. It returns the Java DeviceInfo class from the exoplayer2 package.
        /// </summary>
        DeviceInfo DeviceInfo
        {
            [global::Android.Runtime.Register("getDeviceInfo", "()Lcom/google/android/exoplayer2/DeviceInfo;", "GetGetDeviceInfoHandler:Com.Google.Android.Exoplayer2.IExoPlayerDeviceComponentInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }

        /// <summary>
        /// Read-only int from getDeviceVolume ()I. It changes only through the increase and
        /// decrease methods registered below.
        /// </summary>
        int DeviceVolume
        {
            [global::Android.Runtime.Register("getDeviceVolume", "()I", "GetGetDeviceVolumeHandler:Com.Google.Android.Exoplayer2.IExoPlayerDeviceComponentInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }

        /// <summary>
        /// The Java getter is named isDeviceMuted rather than getDeviceMuted. The property name
        /// IsDeviceMuted keeps that form.
        /// </summary>
        bool IsDeviceMuted
        {
            [global::Android.Runtime.Register("isDeviceMuted", "()Z", "GetIsDeviceMutedHandler:Com.Google.Android.Exoplayer2.IExoPlayerDeviceComponentInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }


        /// <summary>
        /// Takes no argument, ()V, so the size of each volume step is set by the Java side. The
        /// same holds for IncreaseDeviceVolume.
        /// </summary>
        [global::Android.Runtime.Register("decreaseDeviceVolume", "()V", "GetDecreaseDeviceVolumeHandler:Com.Google.Android.Exoplayer2.IExoPlayerDeviceComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void DecreaseDeviceVolume();

        [global::Android.Runtime.Register("increaseDeviceVolume", "()V", "GetIncreaseDeviceVolumeHandler:Com.Google.Android.Exoplayer2.IExoPlayerDeviceComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void IncreaseDeviceVolume();
    }

    /// <summary>
    /// Binds ExoPlayer$TextComponent, whose only member is the list of current text cues.
    /// </summary>
    [global::Android.Runtime.Register("com/google/android/exoplayer2/ExoPlayer$TextComponent", "", "Com.Google.Android.Exoplayer2.IExoPlayerTextComponentInvoker")]
    public interface IExoPlayerTextComponent : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
    {

        /// <summary>
        /// The JNI return type is a plain java.util.List. The element type Cue is declared only in
        /// C#, and each element is expected to be a Cue object from the text package.
        /// </summary>
        global::System.Collections.Generic.IList<Cue> CurrentCues
        {
            [global::Android.Runtime.Register("getCurrentCues", "()Ljava/util/List;", "GetGetCurrentCuesHandler:Com.Google.Android.Exoplayer2.IExoPlayerTextComponentInvoker, Dordenor.Player.Native.Droid.Core")]
            get;
        }
    }
}
