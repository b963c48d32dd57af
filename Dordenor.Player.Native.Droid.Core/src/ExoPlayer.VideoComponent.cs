using System;
using Android.Runtime;
using Android.Views;
using Com.Google.Android.Exoplayer2.Util;
using Com.Google.Android.Exoplayer2.Video;
using Com.Google.Android.Exoplayer2.Video.Spherical;
using Java.Interop;

namespace Com.Google.Android.Exoplayer2 {
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']"
    [Register("com/google/android/exoplayer2/ExoPlayer$VideoComponent", "", "Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker")]
    public interface IExoPlayerVideoComponent : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='clearCameraMotionListener' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.video.spherical.CameraMotionListener']]"
        [Register("clearCameraMotionListener", "(Lcom/google/android/exoplayer2/video/spherical/CameraMotionListener;)V", "GetClearCameraMotionListener_Lcom_google_android_exoplayer2_video_spherical_CameraMotionListener_Handler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void ClearCameraMotionListener(global::Com.Google.Android.Exoplayer2.Video.Spherical.ICameraMotionListener p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='clearVideoFrameMetadataListener' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.video.VideoFrameMetadataListener']]"
        [Register("clearVideoFrameMetadataListener", "(Lcom/google/android/exoplayer2/video/VideoFrameMetadataListener;)V", "GetClearVideoFrameMetadataListener_Lcom_google_android_exoplayer2_video_VideoFrameMetadataListener_Handler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void ClearVideoFrameMetadataListener(global::Com.Google.Android.Exoplayer2.Video.IVideoFrameMetadataListener p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='clearVideoSurface' and count(parameter)=0]"
        [Register("clearVideoSurface", "()V", "GetClearVideoSurfaceHandler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void ClearVideoSurface();

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='clearVideoSurface' and count(parameter)=1 and parameter[1][@type='android.view.Surface']]"
        [Register("clearVideoSurface", "(Landroid/view/Surface;)V", "GetClearVideoSurface_Landroid_view_Surface_Handler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void ClearVideoSurface(global::Android.Views.Surface p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='clearVideoSurfaceHolder' and count(parameter)=1 and parameter[1][@type='android.view.SurfaceHolder']]"
        [Register("clearVideoSurfaceHolder", "(Landroid/view/SurfaceHolder;)V", "GetClearVideoSurfaceHolder_Landroid_view_SurfaceHolder_Handler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void ClearVideoSurfaceHolder(global::Android.Views.ISurfaceHolder p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='clearVideoSurfaceView' and count(parameter)=1 and parameter[1][@type='android.view.SurfaceView']]"
        [Register("clearVideoSurfaceView", "(Landroid/view/SurfaceView;)V", "GetClearVideoSurfaceView_Landroid_view_SurfaceView_Handler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void ClearVideoSurfaceView(global::Android.Views.SurfaceView p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='clearVideoTextureView' and count(parameter)=1 and parameter[1][@type='android.view.TextureView']]"
        [Register("clearVideoTextureView", "(Landroid/view/TextureView;)V", "GetClearVideoTextureView_Landroid_view_TextureView_Handler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void ClearVideoTextureView(global::Android.Views.TextureView p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='getVideoChangeFrameRateStrategy' and count(parameter)=0]"
        int VideoChangeFrameRateStrategy { [Register("getVideoChangeFrameRateStrategy", "()I", "GetGetVideoChangeFrameRateStrategyHandler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")] get; [Register("setVideoChangeFrameRateStrategy", "(I)V", "GetSetVideoChangeFrameRateStrategy_IHandler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]set; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='getVideoScalingMode' and count(parameter)=0]"
        int VideoScalingMode { [Register("getVideoScalingMode", "()I", "GetGetVideoScalingModeHandler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")] get; [Register("setVideoScalingMode", "(I)V", "GetSetVideoScalingMode_IHandler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]set; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='getVideoSize' and count(parameter)=0]"
        global::Com.Google.Android.Exoplayer2.Video.VideoSize VideoSize { [Register("getVideoSize", "()Lcom/google/android/exoplayer2/video/VideoSize;", "GetGetVideoSizeHandler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")] get; }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='setCameraMotionListener' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.video.spherical.CameraMotionListener']]"
        [Register("setCameraMotionListener", "(Lcom/google/android/exoplayer2/video/spherical/CameraMotionListener;)V", "GetSetCameraMotionListener_Lcom_google_android_exoplayer2_video_spherical_CameraMotionListener_Handler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetCameraMotionListener(global::Com.Google.Android.Exoplayer2.Video.Spherical.ICameraMotionListener p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='setVideoFrameMetadataListener' and count(parameter)=1 and parameter[1][@type='com.google.android.exoplayer2.video.VideoFrameMetadataListener']]"
        [Register("setVideoFrameMetadataListener", "(Lcom/google/android/exoplayer2/video/VideoFrameMetadataListener;)V", "GetSetVideoFrameMetadataListener_Lcom_google_android_exoplayer2_video_VideoFrameMetadataListener_Handler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetVideoFrameMetadataListener(global::Com.Google.Android.Exoplayer2.Video.IVideoFrameMetadataListener p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='setVideoSurface' and count(parameter)=1 and parameter[1][@type='android.view.Surface']]"
        [Register("setVideoSurface", "(Landroid/view/Surface;)V", "GetSetVideoSurface_Landroid_view_Surface_Handler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetVideoSurface(global::Android.Views.Surface p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='setVideoSurfaceHolder' and count(parameter)=1 and parameter[1][@type='android.view.SurfaceHolder']]"
        [Register("setVideoSurfaceHolder", "(Landroid/view/SurfaceHolder;)V", "GetSetVideoSurfaceHolder_Landroid_view_SurfaceHolder_Handler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetVideoSurfaceHolder(global::Android.Views.ISurfaceHolder p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='setVideoSurfaceView' and count(parameter)=1 and parameter[1][@type='android.view.SurfaceView']]"
        [Register("setVideoSurfaceView", "(Landroid/view/SurfaceView;)V", "GetSetVideoSurfaceView_Landroid_view_SurfaceView_Handler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetVideoSurfaceView(global::Android.Views.SurfaceView p0);

        // Metadata.xml XPath method reference: path="/api/package[@name='com.google.android.exoplayer2']/interface[@name='ExoPlayer.VideoComponent']/method[@name='setVideoTextureView' and count(parameter)=1 and parameter[1][@type='android.view.TextureView']]"
        [Register("setVideoTextureView", "(Landroid/view/TextureView;)V", "GetSetVideoTextureView_Landroid_view_TextureView_Handler:Com.Google.Android.Exoplayer2.IExoPlayerVideoComponentInvoker, Dordenor.Player.Native.Droid.Core")]
        void SetVideoTextureView(global::Android.Views.TextureView p0);
    }
}
