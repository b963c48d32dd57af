/*
 * Describes a view by template, name and view Type, with flags for where it appears and a user
 * visibility target, and declares a three-value navigation type enum.
 */
using VellaTix.Contracts.Messages;
using System;

namespace Dordenor.Sdk.Abstractions.Models
{
    public interface IViewDefinition
    {
        string TemplateCodename { get; set; }

        string Name { get; set; }

        Type ViewType { get; set; }

        /// <summary>
        /// Data is get-only, unlike the other members.
        /// </summary>
        ViewData Data { get; }

        bool IsInMenu { get; set; }

        bool IsInMorePage { get; set; }

        bool IsInContextMenu { get; set; }

        SectionTarget VisibilityForUser { get; set; }
    }

    public enum ViewNavigationType
    {
        ContentView,
        Modal,
        Popup
    }
}
