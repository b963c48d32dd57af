namespace Com.Google.Android.Exoplayer2.Upstream.Cache {
	/// <summary>
	/// <para>A cache for media.</para>
	/// </summary>
	/// <java-name>com/google/android/exoplayer2/upstream/cache/Cache</java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/upstream/cache/Cache", "", "Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker")]
	public interface ICache : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		/// <java-name>getUid</java-name>
		long Uid {
			// The JNI signature "()J" means the Java getter takes no arguments and returns a
			// 64-bit long, which matches the C# long. The third argument names the handler method
			// on ICacheInvoker and the assembly that holds it, so the runtime can route Java calls
			// to the managed implementation. If the Java method name, the signature or the
			// assembly name here stops matching the real types, the binding fails at run time, not
			// at compile time.
			[global::Android.Runtime.Register ("getUid", "()J", "GetGetUidHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
			get;
		}

		/// <summary>
		/// <para>Returns the keys for all content that is cached.</para>
		/// </summary>
		/// <java-name>getKeys</java-name>
		global::System.Collections.Generic.ICollection<string> Keys {
			// On the Java side this returns a java.util.Set, as the "()Ljava/util/Set;" signature
			// shows, but it is exposed to .NET as ICollection<string>. Because the source is a
			// set, each cached content key appears at most once. If the Java return type in the
			// signature is changed, the handler named here must still be able to convert its
			// result into this collection type.
			[global::Android.Runtime.Register ("getKeys", "()Ljava/util/Set;", "GetGetKeysHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
			get;
		}

		/// <summary>
		/// <para>Returns the total disk space in bytes used by the cache.</para>
		/// </summary>
		/// <java-name>getCacheSpace</java-name>
		long CacheSpace {
			// The signature "()J" returns a long, and the summary above gives the unit as bytes of
			// disk space. A long is needed because an int would overflow once the cache grows past
			// about 2 GB. The Java method name, the signature and the handler name must stay in
			// step with the binding's invoker, as they must for the other members of this
			// interface.
			[global::Android.Runtime.Register ("getCacheSpace", "()J", "GetGetCacheSpaceHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
			get;
		}

		/// <summary>
		/// <para>Registers a Listener to receive events from cached content with specified key.</para>
		/// </summary>
		/// <java-name>addListener</java-name>
		[global::Android.Runtime.Register ("addListener", "(Ljava/lang/String;Lcom/google/android/exoplayer2/upstream/cache/Cache$Listener;)Ljava/util/NavigableSet;", "GetAddListener_Ljava_lang_String_Lcom_google_android_exoplayer2_upstream_cache_Cache_Listener_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		global::Java.Util.INavigableSet AddListener (string p0, global::Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheListener p1);

		/// <summary>
		/// <para>Unregisters a listener for the resource with the specified key.</para>
		/// </summary>
		/// <java-name>removeListener</java-name>
		[global::Android.Runtime.Register ("removeListener", "(Ljava/lang/String;Lcom/google/android/exoplayer2/upstream/cache/Cache$Listener;)V", "GetRemoveListener_Ljava_lang_String_Lcom_google_android_exoplayer2_upstream_cache_Cache_Listener_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		void RemoveListener (string p0, global::Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheListener p1);

		/// <summary>
		/// <para>Returns the <see cref="T:Com.Google.Android.Exoplayer2.Upstream.Cache.IContentMetadata" /> for the given resource.</para>
		/// </summary>
		/// <java-name>getContentMetadata</java-name>
		[global::Android.Runtime.Register ("getContentMetadata", "(Ljava/lang/String;)Lcom/google/android/exoplayer2/upstream/cache/ContentMetadata;", "GetGetContentMetadata_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		global::Com.Google.Android.Exoplayer2.Upstream.Cache.IContentMetadata GetContentMetadata (string p0);

		/// <java-name>applyContentMetadataMutations</java-name>
		[global::Android.Runtime.Register ("applyContentMetadataMutations", "(Ljava/lang/String;Lcom/google/android/exoplayer2/upstream/cache/ContentMetadataMutations;)V", "GetApplyContentMetadataMutations_Ljava_lang_String_Lcom_google_android_exoplayer2_upstream_cache_ContentMetadataMutations_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		void ApplyContentMetadataMutations (string p0, global::Com.Google.Android.Exoplayer2.Upstream.Cache.ContentMetadataMutations p1);

		/// <summary>
		/// <para>Returns <c> true </c> if all data between {@code position} and {@code (position + length)} in the resource is cached.</para>
		/// </summary>
		/// <java-name>isCached</java-name>
		[global::Android.Runtime.Register ("isCached", "(Ljava/lang/String;JJ)Z", "GetIsCached_Ljava_lang_String_JJHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		bool IsCached (string p0, long p1, long p2);

		/// <summary>
		/// <para>Returns the length of the cached data block starting from the {@code position} to the block end up to {@code length} bytes.</para>
		/// </summary>
		/// <java-name>getCachedLength</java-name>
		[global::Android.Runtime.Register ("getCachedLength", "(Ljava/lang/String;JJ)J", "GetGetCachedLength_Ljava_lang_String_JJHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		long GetCachedLength (string p0, long p1, long p2);

		/// <summary>
		/// <para>Returns the cached spans for the given key.</para>
		/// </summary>
		/// <java-name>getCachedSpans</java-name>
		[global::Android.Runtime.Register ("getCachedSpans", "(Ljava/lang/String;)Ljava/util/NavigableSet;", "GetGetCachedSpans_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		global::Java.Util.INavigableSet GetCachedSpans (string p0);

		/// <summary>
		/// <para>Returns the number of cached bytes in the given range.</para>
		/// </summary>
		/// <java-name>getCachedBytes</java-name>
		[global::Android.Runtime.Register ("getCachedBytes", "(Ljava/lang/String;JJ)J", "GetGetCachedBytes_Ljava_lang_String_JJHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		long GetCachedBytes (string p0, long p1, long p2);

		/// <summary>
		/// <para>Obtains a cache file into which data can be written. Must only be called when holding a corresponding hole span.</para>
		/// </summary>
		/// <java-name>startFile</java-name>
		[global::Android.Runtime.Register ("startFile", "(Ljava/lang/String;JJ)Ljava/io/File;", "GetStartFile_Ljava_lang_String_JJHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		global::Java.IO.File StartFile (string p0, long p1, long p2);

		/// <summary>
		/// <para>Commits a file into the cache. Must only be called when holding a corresponding hole span.</para>
		/// </summary>
		/// <java-name>commitFile</java-name>
		[global::Android.Runtime.Register ("commitFile", "(Ljava/io/File;J)V", "GetCommitFile_Ljava_io_File_JHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		void CommitFile (global::Java.IO.File p0, long p1);

		/// <summary>
		/// <para>Releases a hole span.</para>
		/// </summary>
		/// <java-name>releaseHoleSpan</java-name>
		[global::Android.Runtime.Register ("releaseHoleSpan", "(Lcom/google/android/exoplayer2/upstream/cache/CacheSpan;)V", "GetReleaseHoleSpan_Lcom_google_android_exoplayer2_upstream_cache_CacheSpan_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		void ReleaseHoleSpan (global::Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan p0);

		/// <summary>
		/// <para>Removes a cached span.</para>
		/// </summary>
		/// <java-name>removeSpan</java-name>
		[global::Android.Runtime.Register ("removeSpan", "(Lcom/google/android/exoplayer2/upstream/cache/CacheSpan;)V", "GetRemoveSpan_Lcom_google_android_exoplayer2_upstream_cache_CacheSpan_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		void RemoveSpan (global::Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan p0);

		/// <summary>
		/// <para>Removes the given resource from cache if it exists.</para>
		/// </summary>
		/// <java-name>removeResource</java-name>
		[global::Android.Runtime.Register ("removeResource", "(Ljava/lang/String;)V", "GetRemoveResource_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		void RemoveResource (string p0);

		/// <java-name>startReadWrite</java-name>
		[global::Android.Runtime.Register ("startReadWrite", "(Ljava/lang/String;JJ)Lcom/google/android/exoplayer2/upstream/cache/CacheSpan;", "GetStartReadWrite_Ljava_lang_String_JJHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		global::Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan StartReadWrite (string p0, long p1, long p2);

		/// <java-name>startReadWriteNonBlocking</java-name>
		[global::Android.Runtime.Register ("startReadWriteNonBlocking", "(Ljava/lang/String;JJ)Lcom/google/android/exoplayer2/upstream/cache/CacheSpan;", "GetStartReadWriteNonBlocking_Ljava_lang_String_JJHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		global::Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan StartReadWriteNonBlocking (string p0, long p1, long p2);

		/// <summary>
		/// <para>Releases the cache.</para>
		/// </summary>
		/// <java-name>release</java-name>
		[global::Android.Runtime.Register ("release", "()V", "GetReleaseHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheInvoker, Dordenor.Player.Native.Droid.Datasource")]
		void Release ();
	}

	/// <summary>
	/// <para>A listener for changes in a cache.</para>
	/// </summary>
	/// <java-name>com/google/android/exoplayer2/upstream/cache/Cache$Listener</java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/upstream/cache/Cache$Listener", "", "Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheListenerInvoker")]
	public interface ICacheListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

		/// <java-name>onSpanAdded</java-name>
		[global::Android.Runtime.Register ("onSpanAdded", "(Lcom/google/android/exoplayer2/upstream/cache/Cache;Lcom/google/android/exoplayer2/upstream/cache/CacheSpan;)V", "GetOnSpanAdded_Lcom_google_android_exoplayer2_upstream_cache_Cache_Lcom_google_android_exoplayer2_upstream_cache_CacheSpan_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheListenerInvoker, Dordenor.Player.Native.Droid.Datasource")]
		void OnSpanAdded (global::Com.Google.Android.Exoplayer2.Upstream.Cache.ICache p0, global::Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan p1);

		/// <java-name>onSpanRemoved</java-name>
		[global::Android.Runtime.Register ("onSpanRemoved", "(Lcom/google/android/exoplayer2/upstream/cache/Cache;Lcom/google/android/exoplayer2/upstream/cache/CacheSpan;)V", "GetOnSpanRemoved_Lcom_google_android_exoplayer2_upstream_cache_Cache_Lcom_google_android_exoplayer2_upstream_cache_CacheSpan_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheListenerInvoker, Dordenor.Player.Native.Droid.Datasource")]
		void OnSpanRemoved (global::Com.Google.Android.Exoplayer2.Upstream.Cache.ICache p0, global::Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan p1);

		/// <java-name>onSpanTouched</java-name>
		[global::Android.Runtime.Register ("onSpanTouched", "(Lcom/google/android/exoplayer2/upstream/cache/Cache;Lcom/google/android/exoplayer2/upstream/cache/CacheSpan;Lcom/google/android/exoplayer2/upstream/cache/CacheSpan;)V", "GetOnSpanTouched_Lcom_google_android_exoplayer2_upstream_cache_Cache_Lcom_google_android_exoplayer2_upstream_cache_CacheSpan_Lcom_google_android_exoplayer2_upstream_cache_CacheSpan_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.ICacheListenerInvoker, Dordenor.Player.Native.Droid.Datasource")]
		void OnSpanTouched (global::Com.Google.Android.Exoplayer2.Upstream.Cache.ICache p0, global::Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan p1, global::Com.Google.Android.Exoplayer2.Upstream.Cache.CacheSpan p2);
	}

	/// <summary>
	/// <para>Immutable representation of content metadata.</para>
	/// </summary>
	/// <java-name>com/google/android/exoplayer2/upstream/cache/ContentMetadata</java-name>
	[global::Android.Runtime.Register ("com/google/android/exoplayer2/upstream/cache/ContentMetadata", "", "Com.Google.Android.Exoplayer2.Upstream.Cache.IContentMetadataInvoker")]
	public interface IContentMetadata : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// <para>Returns long value for the given name.</para>
		/// </summary>
		/// <java-name>get</java-name>
		[global::Android.Runtime.Register ("get", "(Ljava/lang/String;J)J", "GetGet_Ljava_lang_String_JHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.IContentMetadataInvoker, Dordenor.Player.Native.Droid.Datasource")]
		long Get (string p0, long p1);

		/// <summary>
		/// <para>Returns string value for the given name.</para>
		/// </summary>
		/// <java-name>get</java-name>
		[global::Android.Runtime.Register ("get", "(Ljava/lang/String;Ljava/lang/String;)Ljava/lang/String;", "GetGet_Ljava_lang_String_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.IContentMetadataInvoker, Dordenor.Player.Native.Droid.Datasource")]
		string Get (string p0, string p1);

		/// <summary>
		/// <para>Returns bytes of a byte array for the given name.</para>
		/// </summary>
		/// <java-name>get</java-name>
		[global::Android.Runtime.Register ("get", "(Ljava/lang/String;[B)[B", "GetGet_Ljava_lang_String_arrayBHandler:Com.Google.Android.Exoplayer2.Upstream.Cache.IContentMetadataInvoker, Dordenor.Player.Native.Droid.Datasource")]
		byte[] Get (string p0, byte[] p1);

		/// <summary>
		/// <para>Returns true if metadata contains a value for the given name.</para>
		/// </summary>
		/// <java-name>contains</java-name>
		[global::Android.Runtime.Register ("contains", "(Ljava/lang/String;)Z", "GetContains_Ljava_lang_String_Handler:Com.Google.Android.Exoplayer2.Upstream.Cache.IContentMetadataInvoker, Dordenor.Player.Native.Droid.Datasource")]
		bool Contains (string p0);
	}
}
