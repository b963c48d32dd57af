/*
 * Three asynchronous startup page flows, plus an observable that emits StartupPageType values.
 */
using System;
using System.Threading.Tasks;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface IStartupPagesManager
	{
		IObservable<StartupPageType> WhenPageCompleted { get; }

		Task ShowOnboardingAsync();
		Task ShowAgreementsAsync();
		Task ShowMessagesAsync();
	}
}
