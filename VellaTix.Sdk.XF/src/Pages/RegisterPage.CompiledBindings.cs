/*
 * Provides static accessors for binding paths that start at a RegisterController: three flags on
 * its Model and two commands on the controller. Each getter returns a pair whose second item is
 * true only when the path resolved; a null controller or Model yields the default pair, (false,
 * false) or (null, false). Each setter writes only when every object on its path is non-null, and
 * otherwise does nothing. The object-returning helpers give the controller and its Model, which
 * are the objects along each path.
 */
using System.Windows.Input;
using VellaTix.Sdk.Extensions;
using VellaTix.Sdk.XF.Controllers;
using VellaTix.Sdk.XF.Extensions;
using VellaTix.Sdk.XF.Models;
using VellaTix.Sdk.XF.ViewModels;
using VellaTix.Sdk.XF.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VellaTix.Sdk.XF.Pages
{
    public partial class RegisterPage : BaseContentPage, IRemoveCastFromNavigation
    {
        #region static methods

        /// <summary>
        /// For example, a controller whose Model is null gives (false, false), which can be told
        /// apart from a real false flag read as (false, true).
        /// </summary>
        private static (bool, bool) get_RegisterController_Model_IsAgreementsDescriptionVisible(RegisterController instance)
        {
            var model = instance?.Model;
            if (model != null)
            {
                return (model.IsAgreementsDescriptionVisible, true);
            }
            return default;
        }

        private static void set_RegisterController_Model_IsAgreementsDescriptionVisible(RegisterController instance, bool value)
        {
            // The `is {}` pattern is a non-null test, so a null controller or Model makes the
            // write a silent no-op.
            if (instance?.Model is {})
            {
                instance.Model.IsAgreementsDescriptionVisible = value;
            }
        }

        /// <summary>
        /// Despite its name, this returns the controller itself, the first object on the Model
        /// path.
        /// </summary>
        private static object get_RegisterController_Model(RegisterController instance)
            => instance;

        /// <summary>
        /// Reads Model without a null check, so instance must be non-null or a
        /// NullReferenceException is thrown.
        /// </summary>
        private static object get_RegisterController_Model_Model(RegisterController instance)
            => instance.Model;

        /// <summary>
        /// Only the controller has to be non-null here; a null command still counts as resolved and
        /// gives (null, true).
        /// </summary>
        private static (ICommand, bool) get_RegisterController_RegisterCommand(RegisterController instance)
        {
            if (instance != null)
            {
                return (instance.RegisterCommand, true);
            }
            return default;
        }

        private static void set_RegisterController_RegisterCommand(RegisterController instance, ICommand value)
        {
            if (instance is {})
            {
                instance.RegisterCommand = value;
            }
        }

        private static object get_RegisterController_RegisterCommand_Model(RegisterController instance)
            => instance;

        private static (bool, bool) get_RegisterController_Model_IsRegisterButtonEnabled(RegisterController instance)
        {
            var model = instance?.Model;
            if (model != null)
            {
                return (model.IsRegisterButtonEnabled, true);
            }
            return default;
        }

        private static void set_RegisterController_Model_IsRegisterButtonEnabled(RegisterController instance, bool value)
        {
            if (instance?.Model is {})
            {
                instance.Model.IsRegisterButtonEnabled = value;
            }
        }

        private static object get_RegisterController_Model2(RegisterController instance)
            => instance;

        private static object get_RegisterController_Model_Model2(RegisterController instance)
            => instance.Model;

        /// <summary>
        /// As with RegisterCommand, a null controller gives (null, false), while a null command on
        /// a live controller gives (null, true).
        /// </summary>
        private static (ICommand, bool) get_RegisterController_GoToLoginPageCommand(RegisterController instance)
        {
            if (instance != null)
            {
                return (instance.GoToLoginPageCommand, true);
            }
            return default;
        }

        private static void set_RegisterController_GoToLoginPageCommand(RegisterController instance, ICommand value)
        {
            if (instance is {})
            {
                instance.GoToLoginPageCommand = value;
            }
        }

        private static object get_RegisterController_GoToLoginPageCommand_Model(RegisterController instance)
            => instance;

        /// <summary>
        /// A null Model reports the indicator flag as unresolved rather than hidden.
        /// </summary>
        private static (bool, bool) get_RegisterController_Model_IsIndicatorVisible(RegisterController instance)
        {
            var model = instance?.Model;
            if (model != null)
            {
                return (model.IsIndicatorVisible, true);
            }
            return default;
        }

        private static void set_RegisterController_Model_IsIndicatorVisible(RegisterController instance, bool value)
        {
            if (instance?.Model is {})
            {
                instance.Model.IsIndicatorVisible = value;
            }
        }

        /// <summary>
        /// Behaves the same as get_RegisterController_Model; each numbered copy belongs to a
        /// separate binding path.
        /// </summary>
        private static object get_RegisterController_Model3(RegisterController instance)
            => instance;

        private static object get_RegisterController_Model_Model3(RegisterController instance)
            => instance.Model;

        /// <summary>
        /// Reads the same IsIndicatorVisible property as the unnumbered getter above, so both paths
        /// always see one shared value.
        /// </summary>
        private static (bool, bool) get_RegisterController_Model_IsIndicatorVisible2(RegisterController instance)
        {
            var model = instance?.Model;
            if (model != null)
            {
                return (model.IsIndicatorVisible, true);
            }
            return default;
        }

        /// <summary>
        /// Writes to the same property as set_RegisterController_Model_IsIndicatorVisible, so a
        /// change through either path shows up in both.
        /// </summary>
        private static void set_RegisterController_Model_IsIndicatorVisible2(RegisterController instance, bool value)
        {
            if (instance?.Model is {})
            {
                instance.Model.IsIndicatorVisible = value;
            }
        }

        private static object get_RegisterController_Model4(RegisterController instance)
            => instance;

        private static object get_RegisterController_Model_Model4(RegisterController instance)
            => instance.Model;
        #endregion
    }
}
