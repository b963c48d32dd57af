/*
 * Registers page types from an Assembly into a key-to-type dictionary. It creates page instances
 * asynchronously from a Type or a generic parameter, optionally with a navigation parameter.
 */
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Services
{
    public interface IPagesManager
    {
        Dictionary<string, Type> Pages { get; }
        Task<Page> GetInstanceAsync(Type type);
        Task<Page> GetInstanceAsync(Type type, object parameter);
        Task<Page> GetInstanceAsync<T>() where T : Page;
        Task<Page> GetInstanceAsync<T>(object parameter) where T : Page;
        void RegisterPages(Assembly assembly);
    }
}
