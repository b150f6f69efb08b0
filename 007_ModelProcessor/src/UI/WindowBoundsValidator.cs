/*
 * Accepts saved window bounds only if the window's size fits within some monitor's work area and
 * its title bar overlaps some work area; the two tests may be met by different monitors.
 */
using System.Collections.Generic;
using System.Windows;

namespace ModelProcessor.UI;

/// <summary>
/// Determines whether persisted WPF logical bounds are safe to apply.
/// </summary>
internal static class WindowBoundsValidator
{
    internal static bool IsValid(
        Rect windowBounds,
        Rect titleBarBounds,
        IEnumerable<Rect> monitorWorkAreas)
    {
        // Empty rectangles or a non-positive window size fail at once.
        if (windowBounds.IsEmpty || titleBarBounds.IsEmpty ||
            windowBounds.Width <= 0 || windowBounds.Height <= 0)
        {
            return false;
        }

        bool isVisibleOnMonitor = false;
        bool fitsOnMonitor = false;

        foreach (Rect workArea in monitorWorkAreas)
        {
            if (workArea.IsEmpty || workArea.Width <= 0 || workArea.Height <= 0)
            {
                continue;
            }

            fitsOnMonitor |=
                windowBounds.Width <= workArea.Width &&
                windowBounds.Height <= workArea.Height;

            // Only an overlap with positive width and height counts, so a title bar that merely
            // touches a work-area edge does not; with no usable monitors the result is false.
            Rect visibleTitleBar = Rect.Intersect(titleBarBounds, workArea);
            isVisibleOnMonitor |=
                !visibleTitleBar.IsEmpty &&
                visibleTitleBar.Width > 0 &&
                visibleTitleBar.Height > 0;
        }

        return fitsOnMonitor && isVisibleOnMonitor;
    }
}
