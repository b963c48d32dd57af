/*
 * Hosts the player's view layers and moves the player between named states, applying transforms
 * directly or animated, and is disposable. The current and previous states are stored as names,
 * and SetTransformAsync takes a target state name.
 */
using VellaTix.Sdk.Abstractions.Data;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Infrastructure
{
    public interface IPlayerLayerContainer : ITransformableView, IAnimateableView, IDisposable
    {
        string CurrentPlayerState { get; set; }
        string PreviousPlayerState { get; set; }
        void DestroyPlayer();
        bool IsActive { get; set; }
        IPlayerConfiguration PlayerConfiguration { get; }
        IDictionary<string, IPlayerViewLayer> PlayerLayersDictionary { get; }
        Task SetTransformAsync(string expectedPlayerState);
        void ShowPlayer();
    }
}
