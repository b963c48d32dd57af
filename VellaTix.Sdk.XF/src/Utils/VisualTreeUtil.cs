/*
 * Extension method that walks an element's visual tree by reflection and lazily yields each
 * descendant of type T in depth-first pre-order; the starting element is never yielded. Each
 * element's Content property is followed as a single child, or else its Children property is
 * enumerated. For example, GetChildren<View>() on a ContentPage whose Content is a StackLayout
 * holding a Label and a Grid with a Button yields StackLayout, Label, Grid, Button.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace VellaTix.Sdk.XF.Utils
{
    public static class VisualTreeUtil
    {
        // Recursive pulling-child method, allows for page composition and still lookups
        public static IEnumerable<T> GetChildren<T>(this Element element) where T : Element
        {
            var type = element.GetType();

            var properties = type.GetRuntimeProperties();

            // Reuses the array when reflection already returned one, so both name lookups below
            // scan it without enumerating twice.
            var enumerable = properties as PropertyInfo[] ?? properties.ToArray();
            var content = enumerable.FirstOrDefault(w => w.Name == nameof(ContentPage.Content));
            // Content takes priority: an element that exposes it is never checked for Children.
            if (content != null)
            {
                var value = content.GetValue(element);

                // A null or non-element value ends this branch. Descent continues through element
                // children that aren't of type T, so matches nested inside other types are still
                // found.
                if (value is Element childElement)
                {
                    if (childElement is T childOfT)
                    {
                        yield return childOfT;
                    }

                    foreach (var sublist in childElement.GetChildren<T>())
                    {
                        yield return sublist;
                    }
                }
            }
            else
            {
                var children = enumerable.FirstOrDefault(w => w.Name == nameof(Grid.Children));

                if (children != null)
                {
                    if (children.GetValue(element) is IEnumerable orderChildren)
                    {
                        foreach (var child in orderChildren)
                        {
                            if (child is Element childElement)
                            {
                                if (childElement is T childOfT)
                                {
                                    yield return childOfT;
                                }

                                foreach (var sublist in childElement.GetChildren<T>())
                                {
                                    yield return sublist;
                                }
                            }
                        }
                    }
                }
            }
        }

    }
}
