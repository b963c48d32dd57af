/*
 * Publishes player asset updates, exposes PlayerScopeIsLife and resolves a service of type T.
 */
using System;
using Autofac;

namespace VellaTix.Sdk.Abstractions.Services
{
    public interface IPlayerManagerService
    {
        IObservable<string> PlayerAssetUpdated { get; }
        bool PlayerScopeIsLife { get; }

        T Resolve<T>();
    }
}
