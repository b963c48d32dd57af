/*
 * Contract for sharing an image URL to Instagram, taking an async callback too.
 */
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Portable.Services
{
    public interface IShareAssetService
    {
        Task ShareToInstagram(string imageUrl, Func<Task> defaultShareAction);
    }
}
