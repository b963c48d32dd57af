/*
 * Response returning exported user info as a list of ModuleUserInfo entries.
 */
using Dordenor.Common;
using System.Collections.Generic;

namespace Dordenor.Video.Contracts.Messages
{
    public class ExportUserInfoResponse: ServiceResponse
    {
        public List<ModuleUserInfo> ModuleUserInfos { get; set; }
    }
}
