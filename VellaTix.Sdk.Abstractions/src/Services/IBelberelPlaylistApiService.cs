/*
 * Playlist calls against a remote API: adding, removing and setting media contents, reading a
 * playlist's media contents, reading continue contents, and finding a user's playlist for given
 * media contents. Each call takes one args object and returns its typed response inside
 * ApiResponseWrapper, so callers check the wrapper rather than catching a bare response. The type
 * names resolve partly through file-level aliases and partly through the imported namespaces.
 */
using AddMediaContentPlaylistArgs = Dordenor.Video.Contracts.Messages.AddMediaContentPlaylistArgs;
using AddMediaContentPlaylistResult = Dordenor.Video.Contracts.Messages.AddMediaContentPlaylistResult;
namespace VellaTix.Sdk.Abstractions.Services
{
    using System.Threading.Tasks;
    using VellaTix.Sdk.Abstractions.Contracts.Messages;
    using VellaTix.Sdk.Abstractions.Data;
    using GetContinueContentsArgs = Dordenor.Video.Contracts.Messages.GetContinueContentsArgs;
    using GetContinueContentsResponse = Dordenor.Video.Contracts.GetContinueContentsResponse;
    using GetPlaylistMediaContentsArgs = Dordenor.Video.Contracts.Messages.GetPlaylistMediaContentsArgs;
    using GetPlaylistMediaContentsResponse = Dordenor.Video.Contracts.Messages.GetPlaylistMediaContentsResponse;
    using GetUserPlaylistForMediaContentsArgs = Dordenor.Video.Contracts.GetUserPlaylistForMediaContentsArgs;
    using GetUserPlaylistForMediaContentsResponse = Dordenor.Video.Contracts.Messages.GetUserPlaylistForMediaContentsResponse;

    public interface IBelberelPlaylistApiService
    {
        /// <summary>
        /// The add args and result types are the aliases declared above the namespace.
        /// </summary>
        Task<ApiResponseWrapper<AddMediaContentPlaylistResult>> AddMediaContentAsync(AddMediaContentPlaylistArgs args);
        Task<ApiResponseWrapper<GetContinueContentsResponse>> GetContinueContentsAsync(GetContinueContentsArgs args);
        Task<ApiResponseWrapper<GetPlaylistMediaContentsResponse>> GetPlaylistMediaContentsAsync(GetPlaylistMediaContentsArgs args);
        /// <summary>
        /// The remove and set args and result types are not aliased; they resolve through the
        /// imported namespaces.
        /// </summary>
        Task<ApiResponseWrapper<RemoveMediaContentPlaylistResult>> RemoveMediaContentAsync(RemoveMediaContentPlaylistArgs args);
        Task<ApiResponseWrapper<SetMediaContentsResult>> SetMediaContentsAsync(SetMediaContentsArgs args);
        /// <summary>
        /// Unlike the other members, this name has no Async suffix, though it still returns a Task.
        /// </summary>
        Task<ApiResponseWrapper<GetUserPlaylistForMediaContentsResponse>> GetUserPlaylistForMediaContents(GetUserPlaylistForMediaContentsArgs args);
    }
}
