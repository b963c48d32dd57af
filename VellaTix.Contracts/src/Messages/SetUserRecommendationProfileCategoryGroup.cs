/*
 * Sets the category group codename for the user's recommendation profile. The response is empty.
 */
using Dordenor.Common;
using Dordenor.Video.Contracts;

namespace VellaTix.Contracts.Messages
{
    public class SetUserRecommendationProfileCategoryGroupArgs : IUserArgs
    {
        public string Token { get; set; }
        public string CategoryGroupCodename { get; set; }
    }

    public class SetUserRecommendationProfileCategoryGroupResponse : ServiceResponse
    {
    }
}
