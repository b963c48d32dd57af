/*
 * Settings lookup by key, either untyped, typed, or typed with a fallback default.
 */
namespace Belberel.Social.Abstractions.Services
{
    public interface ISocialSettingsAdapter
    {
        object GetSetting(string key);

        T GetSetting<T>(string key);

        T GetSetting<T>(string key, T defaultValue);
    }
}
