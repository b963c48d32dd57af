/*
 * Calls the content acquisition endpoint and reshapes its polymorphic JSON before deserializing
 * it. AcquireContentAsync stamps platform and token onto the arguments and posts them with
 * AcquireContentSerializerSettings. That converter rewrites the $type names of media files and
 * adverts, then deserializes the edited JSON with a separate serializer.
 */
using Autofac;
using VellaTix.Sdk.Abstractions.Contracts.DataTransferObjects;
using VellaTix.Sdk.Abstractions.Contracts.Messages;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Services;
using VellaTix.Sdk.Portable.Infrastructure;
using VellaTix.Sdk.Portable.Tiles;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services.Implementations
{
    public class PlayerApiService : DordenorApiService, IPlayerApiService
    {
        public const string AcquireContentTargetUrl = "Player/AcquireContent";
        public const string ApiVersion = "v1";

        private readonly IDevicePlatform devicePlatform;
        private readonly ITokenManager tokenManager;

        public PlayerApiService(AppSettings appSettings,
                                IDevicePlatform devicePlatform,
                                ITokenManager tokenManager,
                                ILifetimeScope scope) : base(appSettings, scope)
        {
            this.devicePlatform = devicePlatform;
            this.tokenManager = tokenManager;
        }

        public Task<ApiResponseWrapper<AcquireContentResponseV2>> AcquireContentAsync(AcquireContentV2Args args)
        {
            // The caller's args object is changed in place, so any platform codename or token it
            // already held is overwritten.
            args.PlatformCodename = devicePlatform.PlatformCodename;
            args.Token = tokenManager.Token;

            return httpClientService.DoPostAsync<AcquireContentV2Args, AcquireContentResponseV2>(
                new ApiRequestData<AcquireContentV2Args>(AcquireContentTargetUrl, args)
                {
                    ApiVersion = ApiVersion,
                    JsonSerializerSettings = new AcquireContentSerializerSettings(),
                });
        }
    }

    public class AcquireContentSerializerSettings : StandardJsonSerializerSettings
    {
        public AcquireContentSerializerSettings()
        {
            // The converter gets its own serializer, built from fresh standard settings that lack
            // the Converters set here, so the final ToObject call in ReadJson does not re-enter
            // this converter.
            Converters = new[]
            {
                new AcqurieContentConverter(JsonSerializer.Create(new StandardJsonSerializerSettings()))
            };
            TypeNameHandling = TypeNameHandling.All;
        }
    }

    public class AcqurieContentConverter : JsonConverter
    {
        private const string TypePropertyName = "$type";

        private readonly JsonSerializer jsonSerializer;
        /// <summary>
        /// Maps the type names the server writes in $type to the names
        /// TilesMap.GenerateTileAssembly returns for the matching local DTO types. Names not in
        /// this map pass through unchanged.
        /// </summary>
        private readonly Dictionary<string, string> types = new Dictionary<string, string>
        {
            ["Dordenor.Video.Contracts.Messages.MediaFileResult, Dordenor.Video.Contracts"] = TilesMap.GenerateTileAssembly(typeof(MediaFileResultDto)),
            ["Dordenor.Video.Adverts.Messages.GetAdvertsResponse, Dordenor.Video.Adverts.Contracts"] = TilesMap.GenerateTileAssembly(typeof(GetAdvertsResponse)),
        };

        public AcqurieContentConverter(JsonSerializer jsonSerializer)
        {
            this.jsonSerializer = jsonSerializer;
        }

        public override bool CanWrite => false;

        /// <summary>
        /// Accepts every type. Nested values never reach it, because ReadJson hands the whole
        /// loaded object to the inner serializer.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return true;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Loads the whole response into a JObject so its $type entries can be edited before
            // any object is created. The response must therefore be a JSON object.
            var jObject = JObject.Load(reader);

            var mediaFiles = jObject["MediaFiles"];
            if (mediaFiles is not null)
            {
                foreach (var mediaFile in mediaFiles.Children())
                {
                    ReplaceTypeName(mediaFile);
                }
            }

            // Only the adverts response nested under AdditionalInfo.GetAdverts is retyped; other
            // AdditionalInfo entries keep their names.
            var getAdverts = jObject["AdditionalInfo"]?["GetAdverts"];
            if (getAdverts is not null)
            {
                ReplaceTypeName(getAdverts);
            }

            return jObject.ToObject(objectType, jsonSerializer);
        }

        private void ReplaceTypeName(JToken token)
        {
            var typeName = token.Value<string>(TypePropertyName);
            // For example, a MediaFiles entry whose $type is the MediaFileResult key gets the
            // string built for MediaFileResultDto. An entry with no $type, an unknown name or a
            // blank mapping is left alone.
            if (!string.IsNullOrWhiteSpace(typeName)
                && types.TryGetValue(typeName, out var mappedTypeName)
                && !string.IsNullOrWhiteSpace(mappedTypeName)
                && typeName != mappedTypeName)
            {
                token[TypePropertyName] = mappedTypeName;
            }
        }
    }
}
