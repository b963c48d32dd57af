/*
 * Touch tracking. Begin, move and end calls take a PointD, three events carry TouchEventArgs, and
 * helper methods map horizontal and vertical deviations to a PlayerTouchType and refine it.
 */
using System;
using VellaTix.Sdk.Abstractions.Data;
using VellaTix.Sdk.Abstractions.Infrastructure;

namespace VellaTix.Sdk.Abstractions.Services
{
	public interface ITouchManager
	{
		event EventHandler<TouchEventArgs> OnTouchesBegan;
		event EventHandler<TouchEventArgs> OnTouchesMoved;
		event EventHandler<TouchEventArgs> OnTouchesEnded;

		void TouchesBegan(PointD downPoint);
		void TouchesMoved(PointD movePoint);
		void TouchesEnded(PointD upPoint);

		PlayerTouchType GetTouchDirection(double horizontalDeviation, double verticalDeviation);
		PlayerTouchType GetTouchLine(PlayerTouchType touchType);

		void CancelTouch();
	}
}
