/*
 * Base Autofac module that registers types by naming convention, scanning the assembly of the
 * concrete subclass. Autofac runs Load when the module is added to a container builder. Load reads
 * the static DeviceConfiguration to pick which UI types to register. It then always registers
 * commands, services, mapper profiles and tile configurations, followed by any phone-only or
 * tablet-only services. SetConfiguration must therefore be called before the container is built.
 * Subclasses supply a name and may override any Register hook or the start action.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using Autofac;
using Autofac.Core;
using Dordenor.Modules.Mobile.Data;
using Dordenor.Modules.Mobile.Infrastructure;
using Dordenor.Modules.Mobile.Profiles;
using Dordenor.Modules.Mobile.Tiles;

namespace Dordenor.Modules.Mobile.AppStart
{
    public abstract class StartupModule:Autofac.Module, IStartupModule
    {
        #region  Constructors
            protected StartupModule()
            {
            }
        #endregion
        #region Properties
            public abstract string ModuleName { get; }

            /// <summary>
            /// Getter-only and never assigned here, so it is null unless a subclass overrides it.
            /// </summary>
            public virtual StringFileDefinition[] StringFilesDefinitions { get; }
        #endregion    
        #region Methods
            /// <summary>
            /// The default start action does nothing and completes at once; subclasses override it
            /// to do work with the given scope.
            /// </summary>
            public virtual async Task OnModuleStartActionAsync(ILifetimeScope scope)
            {
                await Task.FromResult(0);
            }
            protected override void Load(ContainerBuilder builder)
            {
                base.Load(builder);
                // The three UI checks are independent. On tvOS with the TV idiom, only view
                // controllers are registered: the idiom is not Phone or Tablet, and the platform
                // is not Android.
                if (DeviceConfiguration.DeviceIdiom == DeviceIdiom.Phone || DeviceConfiguration.DeviceIdiom == DeviceIdiom.Tablet)
                {
                    this.RegisterControllers(builder);
                }
                if (DeviceConfiguration.DevicePlatform == DevicePlatform.tvOS)
                {
                    this.RegisterViewControllers(builder);
                }
                if (DeviceConfiguration.DeviceIdiom == DeviceIdiom.TV && DeviceConfiguration.DevicePlatform == DevicePlatform.Android)
                {
                    this.RegisterViewModel(builder);
                }
                
                // These four registrations run on every device, whatever its idiom or platform.
                this.RegisterCommands(builder);
                this.RegisterServices(builder);
                this.RegisterMapperProfiles(builder);
                this.RegisterTilesConfigurations(builder);
                // These run after RegisterServices, and Autofac's default resolution returns the
                // last registration. A phone or tablet registration of the same service therefore
                // wins over the shared one. Any other idiom gets neither.
                if (DeviceConfiguration.DeviceIdiom == DeviceIdiom.Phone)
                {
                    this.RegisterServicesForPhone(builder);
                }
                else if(DeviceConfiguration.DeviceIdiom == DeviceIdiom.Tablet)
                {
                    this.RegisterServicesForTablet(builder);
                }
            }
            protected virtual void RegisterViewModel(ContainerBuilder builder)
            {
                // GetType() gives the subclass, so each module scans its own assembly rather than
                // this library. Contains also matches nested namespaces such as
                // "App.ViewModels.Settings".
                builder.RegisterAssemblyTypes(this.GetType().GetTypeInfo().Assembly).Where((Type t) => t.Namespace != null
                                                                                                       && t.Namespace.Contains(".ViewModels")
                                                                                                       && t.Name.EndsWith("ViewModel")).InstancePerLifetimeScope();
            }
            protected virtual void RegisterControllers(ContainerBuilder builder)
            {
                // EndsWith requires the namespace to end exactly in ".Controllers". A type in
                // "App.Controllers.Home" is skipped.
                builder.RegisterAssemblyTypes(this.GetType().GetTypeInfo().Assembly).Where((Type t) => t.Namespace != null
                                                                                                       && t.Namespace.EndsWith(".Controllers")
                                                                                                       && t.Name.EndsWith("Controller")).InstancePerLifetimeScope();
            }
            protected virtual void RegisterViewControllers(ContainerBuilder builder)
            {
                builder.RegisterAssemblyTypes(this.GetType().GetTypeInfo().Assembly).Where((Type t) => t.Namespace != null
                                                                                                       && t.Namespace.EndsWith(".ViewControllers")
                                                                                                       && t.Name.EndsWith("ViewController")).InstancePerLifetimeScope();
            }

            protected virtual void RegisterCommands(ContainerBuilder builder)
            {
                // Each command is keyed by its simple class name. For example, LoginCommand
                // resolves through ResolveNamed<ICommand>("LoginCommand"). Two commands sharing a
                // simple name share a key.
                builder.RegisterAssemblyTypes(this.GetType().GetTypeInfo().Assembly).Where((Type t) => !t.IsAbstract 
                                                                                                       && !t.IsInterface 
                                                                                                       && t.Namespace != null 
                                                                                                       && t.Namespace.EndsWith(".Commands")  
                                                                                                       && t.Name.EndsWith("Command")).Named<ICommand>(t => t.Name).InstancePerLifetimeScope();
            }

            /// <summary>
            /// Empty hook for subclasses that register services on every device.
            /// </summary>
            protected virtual void RegisterServices(ContainerBuilder builder)
            {
            }

            protected virtual void RegisterServicesForPhone(ContainerBuilder builder)
            {
            }

            protected virtual void RegisterServicesForTablet(ContainerBuilder builder)
            {
            }

            protected virtual void RegisterMapperProfiles(ContainerBuilder builder)
            {
                // Exposed only as IProfile, so consumers resolve all of them together as
                // IEnumerable<IProfile>. InstancePerLifetimeScope gives one instance per scope.
                builder.RegisterAssemblyTypes(this.GetType().GetTypeInfo().Assembly).Where((Type t) => !t.IsAbstract 
                                                                                                       && !t.IsInterface 
                                                                                                       && t.Namespace != null 
                                                                                                       && t.Namespace.EndsWith(".Profiles")  
                                                                                                       && t.Name.EndsWith("Profile")).As<IProfile>().InstancePerLifetimeScope();
            }

            protected virtual void RegisterTilesConfigurations(ContainerBuilder builder)
            {
                // Only types in a namespace ending ".Tiles.Configurations" are taken. They are
                // exposed as ITilesConfiguration.
                builder.RegisterAssemblyTypes(this.GetType().GetTypeInfo().Assembly).Where((Type t) => !t.IsAbstract 
                                                                                                       && !t.IsInterface 
                                                                                                       && t.Namespace != null 
                                                                                                       && t.Namespace.EndsWith(".Tiles.Configurations")  
                                                                                                       && t.Name.EndsWith("Configuration")).As<ITilesConfiguration>().InstancePerLifetimeScope();
            }
        #endregion
    }
}
