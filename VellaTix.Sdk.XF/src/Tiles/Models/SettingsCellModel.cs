/*
 * Describes one row of a settings list: its visibility, an indicator, an optional switch with its
 * value, a chevron, one or two lines of text, a bullet list, a button caption, light and dark text
 * colours, two commands, an attached ProductModel and the SettingsCellName it was built for. Each
 * setter returns early on an unchanged value and otherwise stores it and calls
 * RaisePropertyChanged with the property's name. The default text colours come from application
 * resources read once through lazily created static values. The separator flag is derived from the
 * platform and IsLastInSection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using VellaTix.Sdk.Abstractions.Models;
using VellaTix.Sdk.Portable.Extensions;
using VellaTix.Sdk.Portable.Models;
using VellaTix.Sdk.XF.Infrastructure;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Tiles.Models
{
    public class SettingsCellModel : BaseModel
    {
        /// <summary>
        /// Rows start visible and with a chevron; every other flag starts false.
        /// </summary>
        private bool isVisible = true;
        private bool isIndicatorVisible;
        private bool isSwitchVisible;
        private bool switchValue;
        private bool isDisabled;
        private bool isChevronIconVisible = true;
        private bool isLastInSection;
        private string firstLineText;
        private string secondLineText;
        /// <summary>
        /// Starts as an empty list, not null; in-place edits to it go unannounced because only
        /// assigning a new list passes through the setter.
        /// </summary>
        private IList<string> bulletList = new List<string>();
        private string buttonText;
        /// <summary>
        /// Static fields are initialised before any instance initializer runs, so the Lazy values
        /// below already exist here; the first instance constructed triggers each resource lookup.
        /// </summary>
        private Color textColor = defaultColorText.Value;
        private Color textColorDarkMode = defaultColorTextDarkMode.Value;
        private ICommand toggledCommand;
        private ICommand command;
        private SettingsCellName settingsCellName;
        private ProductModel packageModel;

        public bool IsVisible
        {
            get => isVisible;
            set
            {
                if (isVisible == value)
                {
                    return;
                }
                isVisible = value;
                RaisePropertyChanged(nameof(IsVisible));
            }
        }

        public bool IsIndicatorVisible
        {
            get => isIndicatorVisible;
            set
            {
                if (isIndicatorVisible == value)
                {
                    return;
                }
                isIndicatorVisible = value;
                RaisePropertyChanged(nameof(IsIndicatorVisible));
            }
        }

        public bool IsSwitchVisible
        {
            get => isSwitchVisible;
            set
            {
                if (isSwitchVisible == value)
                {
                    return;
                }
                isSwitchVisible = value;
                RaisePropertyChanged(nameof(IsSwitchVisible));
            }
        }

        public bool SwitchValue
        {
            get => switchValue;
            set
            {
                if (switchValue == value)
                {
                    return;
                }
                switchValue = value;
                RaisePropertyChanged(nameof(SwitchValue));
            }
        }

        public bool IsDisabled
        {
            get => isDisabled;
            set
            {
                if (isDisabled == value)
                {
                    return;
                }
                isDisabled = value;
                RaisePropertyChanged(nameof(IsDisabled));
            }
        }

        public bool IsChevronIconVisible
        {
            get => isChevronIconVisible;
            set
            {
                if (isChevronIconVisible == value)
                {
                    return;
                }
                isChevronIconVisible = value;
                RaisePropertyChanged(nameof(IsChevronIconVisible));
            }
        }

        public bool IsLastInSection
        {
            get => isLastInSection;
            set
            {
                if (isLastInSection == value)
                {
                    return;
                }
                isLastInSection = value;
                // IsSeparatorVisible reads IsLastInSection, so it is announced alongside it; the
                // field is already set when this runs.
                RaisePropertyChanged(nameof(IsSeparatorVisible));
                RaisePropertyChanged(nameof(IsLastInSection));
            }
        }

        /// <summary>
        /// True only on iOS for rows that are not last in their section. On every other platform it
        /// stays false whatever IsLastInSection holds, and since the platform does not change,
        /// IsLastInSection is the only thing that can change it.
        /// </summary>
        public bool IsSeparatorVisible => Device.RuntimePlatform == Device.iOS && !IsLastInSection;

        public string FirstLineText
        {
            get => firstLineText;
            set
            {
                if (string.Equals(firstLineText, value, StringComparison.Ordinal))
                {
                    return;
                }
                firstLineText = value;
                RaisePropertyChanged(nameof(FirstLineText));
            }
        }

        public string SecondLineText
        {
            get => secondLineText;
            set
            {
                if (string.Equals(secondLineText, value, StringComparison.Ordinal))
                {
                    return;
                }
                secondLineText = value;
                RaisePropertyChanged(nameof(SecondLineText));
            }
        }

        public IList<string> BulletList
        {
            get => bulletList;
            set
            {
                if (Equals(bulletList, value))
                {
                    return;
                }
                bulletList = value;
                RaisePropertyChanged(nameof(BulletList));
            }
        }

        public string ButtonText
        {
            get => buttonText;
            set
            {
                if (string.Equals(buttonText, value, StringComparison.Ordinal))
                {
                    return;
                }
                buttonText = value;
                RaisePropertyChanged(nameof(ButtonText));
            }
        }

        public Color TextColor
        {
            get => textColor;
            set
            {
                // Uses the Color equality operator, which compares colour components, so setting
                // an equal colour built separately raises nothing.
                if (textColor == value)
                {
                    return;
                }
                textColor = value;
                RaisePropertyChanged(nameof(TextColor));
            }
        }

        public Color TextColorDarkMode
        {
            get => textColorDarkMode;
            set
            {
                if (textColorDarkMode == value)
                {
                    return;
                }
                textColorDarkMode = value;
                RaisePropertyChanged(nameof(TextColorDarkMode));
            }
        }

        public ICommand ToggledCommand
        {
            get => toggledCommand;
            set
            {
                // Equals on the command objects decides, so reassigning the same instance does
                // nothing.
                if (Equals(toggledCommand, value))
                {
                    return;
                }
                toggledCommand = value;
                RaisePropertyChanged(nameof(ToggledCommand));
            }
        }

        public ICommand Command
        {
            get => command;
            set
            {
                if (Equals(command, value))
                {
                    return;
                }
                command = value;
                RaisePropertyChanged(nameof(Command));
            }
        }

        public SettingsCellName SettingsCellName
        {
            get => settingsCellName;
            set
            {
                if (settingsCellName == value)
                {
                    return;
                }
                settingsCellName = value;
                RaisePropertyChanged(nameof(SettingsCellName));
            }
        }

        public ProductModel PackageModel
        {
            get => packageModel;
            set
            {
                // ProductModel's own Equals, if it defines one, decides whether an assignment
                // counts as a change.
                if (Equals(packageModel, value))
                {
                    return;
                }
                packageModel = value;
                RaisePropertyChanged(nameof(PackageModel));
            }
        }

        /// <summary>
        /// Setting the name through the property means a value equal to the enum's default leaves
        /// the field untouched and raises nothing; in any case no handler can be attached yet.
        /// </summary>
        public SettingsCellModel(SettingsCellName settingsCellName)
        {
            SettingsCellName = settingsCellName;
        }

        /// <summary>
        /// Lazy defers reading Application.Current.Resources until the first cell is built, so the
        /// application and its resources must exist by then. The result is cached for all
        /// instances, so later changes to the ColorText resource are not seen by new cells.
        /// </summary>
        private static readonly Lazy<Color> defaultColorText = new Lazy<Color>(() =>
            Application.Current.Resources.GetResourceOrDefault<Color>("ColorText"));

        /// <summary>
        /// The same lazy, cached lookup is used for the dark-mode text colour, under the
        /// ColorTextDarkMode key.
        /// </summary>
        private static readonly Lazy<Color> defaultColorTextDarkMode = new Lazy<Color>(() =>
            Application.Current.Resources.GetResourceOrDefault<Color>("ColorTextDarkMode"));
    }
}
