/*
 * Shows the cookie policy URI in a full-page web view, with a centred spinner on top until the
 * first page load finishes.
 */
using System;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Pages
{
    public class CookiePolicyDetailsPage : BaseContentPage
    {
        private readonly WebView webView;
        private readonly ActivityIndicator activityIndicator;

        public CookiePolicyDetailsPage(Uri cookiePolicyUri)
        {
            var grid = new Grid();

            webView = new WebView { Source = cookiePolicyUri };
            webView.Navigated += Browser_Navigated;

            activityIndicator = new ActivityIndicator
            {
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                IsRunning = true
            };
            // Added after the web view so the spinner, sharing the grid's single cell, draws above
            // it.
            grid.Children.Add(webView);
            grid.Children.Add(activityIndicator);

            Content = grid;

            AnalyticsPageName = "Cookie policy details screen";
        }

        private void Browser_Navigated(object sender, WebNavigatedEventArgs e)
        {
            // The handler detaches itself, so only the first completed navigation affects the
            // spinner, including a failed one.
            webView.Navigated -= Browser_Navigated;
            activityIndicator.IsRunning = false;
            activityIndicator.IsVisible = false;
        }
    }
}
