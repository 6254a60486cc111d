using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interactivity;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Application.Data.RealTime.Statistics;
using jaltaRen.CallControl.Events;
using jaltaRen.Framework.Common;
using jaltaRen.Lookup;
using static Ignite.Extensibility.UI.UniversalResources;
using Win32 = Ignite.Extensibility.UI.Controls.Win32;


namespace Ignite.Extensibility.Utilities
{
    /// <summary>
    /// Class which holds various utilty extension, Instead of simply using the jaltaRen.Framework.Common.Extensions,
    /// Developers should view this class for wrappers and validators that may have already been coded (don't re-invent the wheel).
    /// </summary>
    public static class Extensions
    {
        #region Mouse Events
        /// <summary>
        /// Returns an observable list of the event that is calls for mouse left pressed.
        /// </summary>
        public static IObservable<EventPattern<MouseButtonEventArgs>> ObserveMouseLeftButtonDownEvents(
            this FrameworkElement element)
        {
            // Each subscription adds its own handler, and disposing the subscription removes it.
            // Nothing is attached until something subscribes.
            return Observable.FromEventPattern<MouseButtonEventHandler, MouseButtonEventArgs>(
                h => element.MouseLeftButtonDown += h, h => element.MouseLeftButtonDown -= h);
        }

        /// <summary>
        /// Returns a list of observables that subscribes to the Mouse Left Up event.
        /// </summary>
        /// <param name="element">Observable element 'this' keyword.</param>
        public static IObservable<EventPattern<MouseButtonEventArgs>> ObserveMouseLeftButtonUpEvents(
            this FrameworkElement element)
        {
            return Observable.FromEventPattern<MouseButtonEventHandler, MouseButtonEventArgs>(
                h => element.MouseLeftButtonUp += h, h => element.MouseLeftButtonUp -= h);
        }

        /// <summary>
        /// Returns a list of observables that subscribes to the Mouse Double Click event.
        /// </summary>
        /// <param name="element">Observable element 'this' keyword.</param>
        public static IObservable<EventPattern<MouseButtonEventArgs>> ObserveMouseDoubleClickEvents(this Control element)
        {
            // MouseDoubleClick fires for any button, so this keeps only double clicks made with
            // the left button.
            return Observable.FromEventPattern<MouseButtonEventHandler, MouseButtonEventArgs>(
                    h => element.MouseDoubleClick += h, h => element.MouseDoubleClick -= h)
                .Where(pattern => pattern.EventArgs.LeftButton == MouseButtonState.Pressed);
        }
        
        /// <summary>
        /// Returns a list of observables that subscribes to the Mouse Left Up event before the element actually handles this in between the event chain.
        /// </summary>
        /// <param name="element">Observable element 'this' keyword.</param>
        public static IObservable<EventPattern<MouseButtonEventArgs>> ObservePreviewMouseLeftButtonUpEvents(
            this FrameworkElement element)
        {
            return Observable.FromEventPattern<MouseButtonEventHandler, MouseButtonEventArgs>(
                h => element.PreviewMouseLeftButtonUp += h, h => element.PreviewMouseLeftButtonUp -= h);
        }

        /// <summary>
        /// Returns a list of observables that subscribes to the Mouse Left Button Down event before the element actually handles this in between the event chain.
        /// </summary>
        /// <param name="element">Observable element 'this' keyword.</param>
        public static IObservable<EventPattern<MouseButtonEventArgs>> ObservePreviewMouseLeftButtonDownEvents(
            this FrameworkElement element)
        {
            return Observable.FromEventPattern<MouseButtonEventHandler, MouseButtonEventArgs>(
                h => element.PreviewMouseLeftButtonDown += h, h => element.PreviewMouseLeftButtonDown -= h);
        }

        /// <summary>
        /// Returns a list of observables that subscribes to the Mouse Move event before the element actually handles this in between the event chain.
        /// </summary>
        /// <param name="element">Observable element 'this' keyword.</param>
        public static IObservable<EventPattern<MouseEventArgs>> ObservePreviewMouseMoveEvents(
            this FrameworkElement element)
        {
            return Observable.FromEventPattern<MouseEventHandler, MouseEventArgs>(
                h => element.PreviewMouseMove += h, h => element.PreviewMouseMove -= h);
        }

        /// <summary>
        /// Returns a list of observables that subscribes to a mouse's movement inside of the container's boundary.
        /// </summary>
        /// <param name="element">Observable element 'this' keyword.</param>
        public static IObservable<EventPattern<MouseEventArgs>> ObserveMouseMoveEvents(this FrameworkElement element)
        {
            return Observable.FromEventPattern<MouseEventHandler, MouseEventArgs>(
                h => element.MouseMove += h, h => element.MouseMove -= h);
        }

        /// <summary>
        /// Returns a list of observables that subscribes to a mouse's movement entry into of the container's boundary.
        /// </summary>
        /// <param name="element">Observable element 'this' keyword.</param>
        public static IObservable<EventPattern<MouseEventArgs>> ObserveMouseEnterEvents(this FrameworkElement element)
        {
            return Observable.FromEventPattern<MouseEventHandler, MouseEventArgs>(h => element.MouseEnter += h,
                h => element.MouseEnter -= h);
        }

        /// <summary>
        /// Returns a list of observables that subscribes to a mouse's movement leaving the container's boundary.
        /// </summary>
        /// <param name="element">Observable element 'this' keyword.</param>
        public static IObservable<EventPattern<MouseEventArgs>> ObserveMouseLeaveEvents(this FrameworkElement element)
        {
            return Observable.FromEventPattern<MouseEventHandler, MouseEventArgs>(h => element.MouseLeave += h,
                h => element.MouseLeave -= h);
        }

        /// <summary>
        /// Determines the mouse location using the Win32 cursor API.
        /// </summary>
        /// <param name="point">Visual the extension is called on.</param>
        /// <returns>Returns a WPF Point object.</returns>
        /// <remarks>Win32 calls are expensive.</remarks>
        public static Point MouseScreenPoint(this Visual point)
        {
            // This reads the current cursor position in screen pixels. The visual is not used, and
            // the result of GetCursorPos is not checked.
            Win32.POINT p;
            Win32.GetCursorPos(out p);

            return new Point(p.X, p.Y);
        }

        /// <summary>
        /// Determines whether the mouse is contained within a given visual's boundary.
        /// </summary>
        /// <param name="element">The visual object to check.</param>
        /// <returns>Returns True when the element contains the mouse point.</returns>
        public static bool ContainsMousePoint(this FrameworkElement element)
        {
            if (element == null)
                return false;

            // The mouse position is relative to the element, so the check uses local bounds
            // starting at 0,0. An element that is not measured has zero size and never contains
            // the mouse.
            var bounds = new Rect(0, 0, element.ActualWidth, element.ActualHeight);
            return bounds.Contains(Mouse.GetPosition(element));
        }

        /// <summary>
        /// Determines whether the mouse is contained within a given visual's boundary.
        /// </summary>
        /// <param name="element">The visual object being checked.</param>
        /// <param name="screenPoint">Screen point we wish to check inside element</param>
        /// <returns>Returns True when the element contains the mouse point.</returns>
        public static bool ContainsScreenPoint(this FrameworkElement element, Point screenPoint)
        {
            // PointFromScreen throws when the element is not connected to a PresentationSource.
            var currentPoint = element.PointFromScreen(screenPoint);
            return element.Bounds()
                .Contains(currentPoint);
        }
        #endregion
        #region Visual Extenions

        /// <summary>
        /// A rectangle that is as big as the element's actual width and height.
        /// </summary>
        /// <param name="element">The element to calculate the boundary from.</param>
        public static Rect Bounds(this FrameworkElement element)
        {
            return new Rect(0, 0, element.ActualWidth, element.ActualHeight);
        }

        /// <summary>
        /// Boundary of the element in screen coordinates (device pixels).
        /// </summary>
        /// <param name="element">The element to calculate the boundary from.</param>
        public static Rect ScreenBounds(this FrameworkElement element)
        {
            // PointToScreen gives device pixels, so the far corner is taken the same way and the
            // rectangle is in screen pixels, like the points passed to PointFromScreen.
            var location = element.PointToScreen(new Point(0, 0));
            var farCorner = element.PointToScreen(new Point(element.ActualWidth, element.ActualHeight));
            return new Rect(location, farCorner);
        }
        #endregion
        #region Behavior Helpers
        /// <summary>
        /// Detaches all behaviors from a UI object.
        /// </summary>
        /// <param name="obj">Dependency object holding the behavior bindings.</param>
        public static void DetachBehaviors(this DependencyObject obj)
        {
            (Interaction.GetBehaviors(obj)).ToList()
                .ForEach(b => b.Detach());
        }

        /// <summary>
        /// Checks to see if a dependency object has an attached behavior.
        /// </summary>
        /// <typeparam name="T">Behavior type to search for.</typeparam>
        /// <param name="obj">Container class to search for behaviors.</param>
        /// <returns>True when the dependency object has the specified behavior. False otherwise.</returns>
        public static bool ImplementsBehavior<T>(this DependencyObject obj)
            where T : DependencyObject
        {
            // The IsSubclassOf test adds nothing over "is T", which already matches derived types.
            return Interaction.GetBehaviors(obj).ToList()
                .Any(b => b is T || b.GetType().IsSubclassOf(typeof(T)));
        }

        /// <summary>
        /// Attaches behavior to dependency property.
        /// </summary>
        /// <typeparam name="T">Type of behavior to attach.</typeparam>
        /// <param name="obj">Dependency property to receive the behavior.</param>
        public static void AttachBehavior<T>(this DependencyObject obj)
            where T : Behavior, new()
        {
            // Only one behavior of type T, or a subclass of it, is kept per object, so repeated
            // calls do not stack duplicates.
            if (obj.GetBehavior<T>() == null)
                Interaction.GetBehaviors(obj).Add(new T());
        }

        /// <summary>
        /// Gets the desired behavior from the dependency object.
        /// </summary>
        /// <typeparam name="T">Type to retrieve.</typeparam>
        /// <param name="obj">Object that holds the attached behavior.</param>
        public static T GetBehavior<T>(this DependencyObject obj)
            where T : DependencyObject
        {
            return (Interaction.GetBehaviors(obj).ToList()
                .FirstOrDefault(b => b is T || b.GetType().IsSubclassOf(typeof(T))) as T);
        }
        #endregion
        #region Parenting Extensions
        /// <summary>
        /// Loops through all parents of a control to see if it has one.
        /// </summary>
        /// <typeparam name="T">Type of behavior to check for.</typeparam>
        /// <param name="child">Element to retrieve.</param>
        public static DependencyObject FindParentImplementingBehavior<T>(this DependencyObject child)
            where T : DependencyObject
        {
            // This recurses once per ancestor and stops at the first one whose attached behaviors
            // include T. The element itself is never checked.
            var parent = GetParentObject(child);
            if (parent == null)
                return null;

            if (!parent.ImplementsBehavior<T>())
                return FindParentImplementingBehavior<T>(parent);

            return parent;
        }

        /// <summary>
        /// Loops through all parents of a control to see if it has one of the desired type.
        /// </summary>
        /// <typeparam name="T">Type of control to retrieve.</typeparam>
        /// <param name="child">Control to climb through to find the parent type.</param>
        public static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            var parent = child.GetParentObject();
            if (parent == null)
                return null;

            // The element itself is never returned, and null is returned when no ancestor is a T.
            return parent as T ?? parent.TryFindParent<T>();
        }

        /// <summary>
        /// Finds a dependency object's parent (helper since some contain logical/visual objects).
        /// </summary>
        /// <param name="child">Element to retrieve the parent from.</param>
        public static DependencyObject GetParentObject(this DependencyObject child)
        {
            if (child == null)
                return null;

            // ContentElements are not Visuals, so VisualTreeHelper cannot be used for them. A
            // content parent is tried first, then the logical parent.
            if (child is ContentElement contentElement)
            {
                var parent = ContentOperations.GetParent(contentElement);
                if (parent != null)
                    return parent;

                if (contentElement is FrameworkContentElement fce)
                    return fce.Parent;

                return null;
            }

            // The logical parent is preferred, and the visual parent is used only when the element
            // has none, for example inside templates.
            if (child is FrameworkElement frameworkElement)
            {
                var parent = frameworkElement.Parent;
                if (parent != null)
                    return parent;
            }

            ////if we've made it this far then
            ////the fe cannot be found in the logical tree.
            ////attempt to find it in the visual tree.
            return VisualTreeHelper.GetParent(child);
        }

        /// <summary>
        /// Gets the DependencyObject ancestry of the specified element.
        /// </summary>
        public static List<object> GetVisualAncestry(this DependencyObject element)
        {
            var parents = new List<object>();
            // The element itself is excluded. The first entry is the nearest parent and the last
            // entry is the visual root.
            DependencyObject parent = VisualTreeHelper.GetParent(element);
            while (parent != null)
            {
                parents.Add(parent);
                parent = VisualTreeHelper.GetParent(parent);
            }

            return parents;
        }
        #endregion
        #region String Extensions
        /// <summary>
        /// Verify whether the source string contains the character to check.
        /// </summary>
        /// <param name="source">Source string to validate from</param>
        /// <param name="toCheck">String to search for within the index</param>
        /// <param name="comp">Case sensitivity option.</param>
        public static bool Contains(this string source, string toCheck, StringComparison comp)
        {
            // Throws on a null source or a null toCheck. An empty toCheck always matches.
            return source.IndexOf(toCheck, comp) >= 0;
        }

        /// <summary>
        /// Converts the plain text to base64 encoding.
        /// </summary>
        /// <param name="toEncode">Plain text to encode.</param>
        public static string ToBase64(this string toEncode)
        {
            var result = toEncode;
            try
            {
                // UTF-16 (Encoding.Unicode) is used, so the result only round-trips through
                // FromBase64 and not through a UTF-8 decoder. When this fails, for example on
                // null, the input is returned unchanged.
                result = Convert.ToBase64String(Encoding.Unicode.GetBytes(toEncode));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Error converting ToBase64: {0}", ex);
            }
            return result;
        }

        /// <summary>
        /// Takes a base64 encoding and turns it into a plain string.
        /// </summary>
        /// <param name="toDecode">Base64 encoded string.</param>
        public static string FromBase64(this string toDecode)
        {
            var result = toDecode;
            try
            {
                // Input that is not valid base64 is logged and returned unchanged, so callers
                // cannot tell decoded text from a failure.
                var base64Encoded = Convert.FromBase64String(toDecode);
                result = Encoding.Unicode.GetString(base64Encoded);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Error converting FromBase64: {0}", ex);
            }
            return result;
        }

        /// <summary>
        /// Converts a nullable value and returns a string based upon some merit.
        /// </summary>
        /// <param name="source">Nullable value.</param>
        public static string Descriptive(this string source)
        {
            // Each case gets its own marker, so log output can tell null, empty and
            // whitespace-only text apart.
            if (source == null)
                return "{null}";
            if (source == "")
                return "{empty}";
            // The order of the checks matters: null and "" are tested before whitespace, because
            // IsNullOrWhiteSpace is also true for both.
            return string.IsNullOrWhiteSpace(source)
                ? "{whitespace}"
                : source;
        }

        /// <summary>
        /// Extracts the email address and name from a single string.  Splitting email address from some display text.
        /// </summary>
        /// <param name="source">Contact Information from the email message (from, to, reply, etc).</param>
        /// <param name="fromAddress">Resultant Email Address</param>
        /// <param name="fromName">Resultant Display name.</param>
        public static void ExtractEmailContactDetails(this string source, out string fromAddress, out string fromName)
        {
            // When no complete delimiter pair is found, the whole source stays as the address and
            // the name stays empty.
            fromAddress = source;
            fromName = "";

            var indexDelimStart = source.IndexOf('(');
            if (indexDelimStart == -1)
                indexDelimStart = source.IndexOf('<');

            if (indexDelimStart == -1)
                return;

            // The closing search begins at the opening delimiter, so a closing character earlier
            // in the string is ignored. A ')' is tried first even when the opening delimiter was
            // '<'.
            var indexDelimEnd = source.IndexOf(')', indexDelimStart);
            if (indexDelimEnd == -1)
                indexDelimEnd = source.IndexOf('>', indexDelimStart);

            if (indexDelimEnd == -1)
                return;

            fromName = source.Substring(indexDelimStart + 1, indexDelimEnd - indexDelimStart - 1);
            fromAddress = source.Substring(0, indexDelimStart); // Remove added space
            fromName = fromName.Trim();
            fromAddress = fromAddress.Trim();

            // Only when the bracketed part holds an '@' is it taken as the address. Otherwise
            // "Name <label>" keeps the outer text as the address.
            if (!fromName.Contains('@'))
                return;

            //Assume we have the email address in the parenthesis, so switch values
            (fromName, fromAddress) = (fromAddress, fromName);
        }
        #endregion
        #region Profiling
        private static readonly Dictionary<object, Stopwatch> _profileMetrics = new Dictionary<object, Stopwatch>();

        /// <summary>
        /// Starts a profile on an object to see how long execution takes.
        /// </summary>
        public static Stopwatch StartProfile(this object obj)
        {
            return obj.StartProfile(null);
        }

        /// <summary>
        /// Starts a profile on an object to see how long execution takes.
        /// </summary>
        public static Stopwatch StartProfile(this object obj, Action<string> logProc)
        {
            // A null object cannot be a dictionary key, so nothing is timed and callers get null
            // instead of a stopwatch.
            if (obj == null)
                return null;

            var msg = $"Starting profile of object {obj}...";
            if (logProc == null)
                Console.WriteLine(msg);
            else
                logProc("-----> " + msg);

            var stopWatch = new Stopwatch();
            // Starting again on the same object replaces its stopwatch, so only the latest start
            // is measured. Keys compare with the object's own Equals, so two equal objects share
            // one slot. The dictionary is static, shared by every caller and not locked.
            _profileMetrics[obj] = stopWatch;
            stopWatch.Start();
            return stopWatch;
        }

        /// <summary>
        /// Stops the profile on a given object.
        /// </summary>
        public static double StopProfile(this object obj)
        {
            return obj.StopProfile(null);
        }

        /// <summary>
        /// Stops the profile on a given object.
        /// </summary>
        public static double StopProfile(this object obj, string resultsFormat)
        {
            return obj.StopProfile(resultsFormat, null);
        }

        /// <summary>
        /// Stops the profile on a given object.
        /// </summary>
        public static double StopProfile(this object obj, string resultsFormat, Action<string> logProc)
        {
            // An object that was never started, or was already stopped, yields 0 and logs nothing.
            // Each start is matched by at most one stop, because the entry is removed below.
            if (obj == null || !_profileMetrics.ContainsKey(obj))
                return 0;

            _profileMetrics[obj].Stop();
            var metrics = _profileMetrics[obj];
            _profileMetrics.Remove(obj);
            // ElapsedTicks are raw Stopwatch ticks, so dividing by Stopwatch.Frequency gives
            // seconds and the factor 1000 gives milliseconds. At a frequency of 10,000,000,
            // 25,000,000 ticks gives 2.5 s, reported as 2500.
            var timespanElapsed = (double)metrics.ElapsedTicks / Stopwatch.Frequency * 1000;

            // A custom format receives the elapsed milliseconds as argument {0}.
            var msg = string.IsNullOrEmpty(resultsFormat)
                ? $"Profiling completed of object {obj}...Elapsed Time: {timespanElapsed}"
                : string.Format(resultsFormat, timespanElapsed);

            if (logProc != null)
                logProc("-----> " + msg);
            else
                Console.WriteLine(msg);
            return timespanElapsed;
        }
        #endregion
        #region Linq Extensions
        /// <summary>
        /// Creates an IEnumerable of the current item.
        /// </summary>
        /// <typeparam name="T">Enumeration type to yield as the result</typeparam>
        /// <param name="item">Source item to wrap as an Enumerable.</param>
        public static IEnumerable<T> ToEnumerable<T>(this T item)
        {
            // This is deferred, so nothing is produced until the sequence is enumerated. A null
            // item yields one null element.
            yield return item;
        }
        #endregion
        #region IEnumerable

        /// <summary>
        /// Loops through an enumerable and applies the action to the current enumerated item.
        /// </summary>
        /// <param name="enumerable">Object instance to enumerate through</param>
        /// <param name="action">Method delegate</param>
        public static void Apply<T>(this IEnumerable<T> enumerable, Action<T> action)
        {
            foreach (var item in enumerable)
                action(item);
        }

        /// <summary>
        /// Breaks a list into the specified number of lists.
        /// </summary>
        /// <typeparam name="T">Type of enumerable.</typeparam>
        /// <param name="list">List of enumerables.</param>
        /// <param name="parts">Number of lists to create for the original list.</param>
        public static IEnumerable<IEnumerable<T>> Split<T>(this IEnumerable<T> list, int parts)
        {
            var i = 0;
            // Items are dealt round-robin, so with 7 items and parts = 3 the groups hold indexes
            // {0,3,6}, {1,4} and {2,5}. Fewer than parts groups come out when the list is shorter
            // than parts. The counter lives in the closure and is bumped by GroupBy's key
            // selector, so each enumeration of the result numbers the items afresh from where the
            // last one stopped.
            return list.GroupBy(item => i++ % parts)
                .Select(part => part.AsEnumerable());
        }

        /// <summary>
        /// Performs the specified action on each descendant of the list which implements the specified type.
        /// </summary>
        /// <typeparam name="T">Type to check against the enumerable.</typeparam>
        /// <param name="source">Enumerable from which to execute the action.</param>
        /// <param name="action">Action to be executed.</param>
        /// <remarks>If the source is null, no actions are performed.</remarks>
        public static void SmartForEach<T>(this IEnumerable source, Action<T> action)
        {
            // An empty source returns before OfType runs. Copying the matches with ToList lets the
            // action change the source during the loop.
            if (source.IsNullOrEmpty())
                return;

            source.OfType<T>().ToList().ForEach(action);
        }

        /// <summary>
        /// Performs the specified action on each descendant of the list which implements the specified type.
        /// </summary>
        /// <typeparam name="T">Type to check against the enumerable.</typeparam>
        /// <param name="source">Enumerable from which to execute the action.</param>
        /// <param name="action">Action to be executed.</param>
        /// <remarks>Unlike ForEach action, this routine checks if source is null or empty first before attempting to loop through the source.</remarks>
        public static void SmartForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            // A null source is skipped without an exception.
            if (source.IsNullOrEmpty())
                return;

            source.ForEach(action);
        }
        #endregion
        #region Cryptography
        /// <summary>
        /// This must stay identical wherever previously encrypted values are decrypted, or
        /// DecryptString will return an empty string for them.
        /// </summary>
        private static readonly byte[] entropy = Encoding.Unicode.GetBytes("ENTROPY_PLACEHOLDER");
        
        public static string EncryptString(this string source)
        {
            return EncryptString(ToSecureString(source));
        }

        public static string EncryptString(this SecureString source)
        {
            // The plaintext goes through a SecureString and back to an ordinary string before
            // protection. The bytes are UTF-16, and the fixed entropy plus CurrentUser scope mean
            // only the same Windows user with the same entropy can decrypt.
            var encryptedData = ProtectedData.Protect(
                Encoding.Unicode.GetBytes(source.ToInsecureString()),
                entropy,
                DataProtectionScope.CurrentUser);
            return Convert.ToBase64String(encryptedData);
        }

        public static string DecryptString(this string source)
        {
            // Null and empty input give an empty string without calling DPAPI.
            if (string.IsNullOrEmpty(source))
                return "";

            SecureString result;
            try
            {
                // Unprotect must use the same entropy and scope as EncryptString, or it throws and
                // the catch below turns the result into an empty string.
                var decryptedData = ProtectedData.Unprotect(
                    Convert.FromBase64String(source),
                    entropy,
                    DataProtectionScope.CurrentUser);
                result = ToSecureString(Encoding.Unicode.GetString(decryptedData));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Warning, "Error decrypting string: {0}", ex);
                // Any decode or unprotect failure is logged and yields an empty string rather than
                // an exception.
                result = new SecureString();
            }

            return result.ToInsecureString();
        }

        /// <summary>
        /// Very strange that this is not supported in the SecureString Framework.
        /// </summary>
        private static SecureString ToSecureString(string input)
        {
            // Null becomes an empty SecureString, so EncryptString of null encrypts an empty
            // string.
            if (string.IsNullOrEmpty(input))
                return new SecureString();

            var secure = new SecureString();
            foreach (var c in input)
                secure.AppendChar(c);
            // Read-only stops later changes to the secure copy.
            secure.MakeReadOnly();
            return secure;
        }

        /// <summary>
        /// Very strange that this is not supported in the SecureString Framework.
        /// </summary>
        private static string ToInsecureString(this SecureString input)
        {
            string returnValue;
            // The BSTR holds the plaintext in unmanaged memory, and the finally zeroes and frees
            // it even when the copy fails.
            var ptr = Marshal.SecureStringToBSTR(input);
            try
            {
                returnValue = Marshal.PtrToStringBSTR(ptr);
            }
            finally
            {
                Marshal.ZeroFreeBSTR(ptr);
            }
            return returnValue;
        }
        #endregion
        #region Generic Utility
        public static SystemMediaType ToSystemMediaType(this NodeTypes nodeType)
        {
            switch (nodeType)
            {
                case NodeTypes.Relaygw:
                case NodeTypes.Cadvp:
                case NodeTypes.VoipGateway:
                case NodeTypes.Icr1:
                case NodeTypes.Icr2:
                case NodeTypes.Agent:
                case NodeTypes.Supervisor:
                case NodeTypes.Prompting:
                case NodeTypes.Technical:
                case NodeTypes.Icm:
                    // These voice node types match the list in IsVoiceServer, so keep the two in
                    // step.
                    return SystemMediaType.Voice;
                case NodeTypes.Email:
                    return SystemMediaType.Email;
                case NodeTypes.OpenMedia:
                    return SystemMediaType.OpenMedia;
                case NodeTypes.Sms:
                    return SystemMediaType.SMS;
                case NodeTypes.Chat:
                    return SystemMediaType.Chat;
                //Callback not supported.
                default:
                    return SystemMediaType.None;
            }
        }

        public static NodeTypes ToNodeType(this SystemMediaType mediaType)
        {
            switch (mediaType)
            {
                case SystemMediaType.None:
                    // None and any unmapped value both give the default NodeTypes. Voice maps back
                    // only to Agent, so the round trip is lossy for the other voice node types.
                    return default(NodeTypes);
                case SystemMediaType.Voice:
                    return NodeTypes.Agent;
                case SystemMediaType.Chat:
                    return NodeTypes.Chat;
                case SystemMediaType.SMS:
                    return NodeTypes.Sms;
                case SystemMediaType.Email:
                    return NodeTypes.Email;
                case SystemMediaType.OpenMedia:
                    return NodeTypes.OpenMedia;
                default:
                    return default(NodeTypes);
            }
        }

        /// <summary>
        /// Converts a call state into a media meta state
        /// </summary>
        public static MediaMetaState ToMediaMetaState(this CallState callState)
        {
            switch (callState)
            {
                // Only Ringing gets its own state here, and every other call state is reported as
                // Pending.
                case CallState.Ringing:
                    return MediaMetaState.Announced;
                default:
                    return MediaMetaState.Pending;
            }
        }

        /// <summary>
        /// Converts a conversation state into a media meta state.
        /// </summary>
        public static MediaMetaState ToMediaMetaState(this ConversationState conversationState)
        {
            switch (conversationState)
            {
                case ConversationState.Unknown:
                    return MediaMetaState.Unknown;
                case ConversationState.Offered:
                    return MediaMetaState.Ringing;
                case ConversationState.Held:
                    return MediaMetaState.Hold;
                case ConversationState.Active:
                // Active and Talking both map to Active here, unlike ToConversationState, where
                // Talking becomes WorkTimer.
                case ConversationState.Talking:
                    return MediaMetaState.Active;
                case ConversationState.Worktimer:
                    return MediaMetaState.Handled;
                case ConversationState.Abandoned:
                    return MediaMetaState.Abandoned;
                default:
                    // Any value not listed throws, so a new ConversationState member must be added
                    // to both mappings.
                    throw new ArgumentOutOfRangeException(nameof(conversationState));
            }
        }

        /// <summary>
        /// Converts a conversation state into a media meta state.
        /// </summary>
        public static MediaMetaState ToConversationState(this ConversationState conversationState)
        {
            switch (conversationState)
            {
                case ConversationState.Unknown:
                    return MediaMetaState.Unknown;
                case ConversationState.Offered:
                    return MediaMetaState.Ringing;
                case ConversationState.Held:
                    return MediaMetaState.Hold;
                case ConversationState.Active:
                    return MediaMetaState.Active;
                case ConversationState.Talking:
                    // This is the only difference from ToMediaMetaState: Talking maps to WorkTimer
                    // instead of Active.
                    return MediaMetaState.WorkTimer;
                case ConversationState.Worktimer:
                    return MediaMetaState.Handled;
                case ConversationState.Abandoned:
                    return MediaMetaState.Abandoned;
                default:
                    throw new ArgumentOutOfRangeException(nameof(conversationState));
            }
        }

        /// <summary>
        /// Converts an ACD state into an Availability State
        /// </summary>
        public static SystemAgentState ToAvailabilityState(this CurrentState state)
        {
            switch (state)
            {
                case CurrentState.Unknown:
                    return SystemAgentState.Unknown;
                case CurrentState.LoggedOut:
                    return SystemAgentState.LoggedOff;
                case CurrentState.LoggedInNotPresent:
                    return SystemAgentState.NotPresent;
                case CurrentState.Idle:
                case CurrentState.ForwardedTo:
                    return SystemAgentState.Idle;
                case CurrentState.Acd:
                    return SystemAgentState.Acd;
                case CurrentState.AcdHold:
                    return SystemAgentState.AcdHold;
                case CurrentState.NonAcd:
                    return SystemAgentState.NonAcd;
                case CurrentState.NonAcdHold:
                    return SystemAgentState.NonAcdHold;
                case CurrentState.DoNotDisturb:
                    return SystemAgentState.DoNotDisturb;
                case CurrentState.WorkTimer:
                    return SystemAgentState.WorkTimer;
                case CurrentState.MakeBusy:
                case CurrentState.SystemMakeBusy:
                    return SystemAgentState.MakeBusy;
                case CurrentState.Incoming:
                case CurrentState.RingingScs:
                    return SystemAgentState.Ringing;
                case CurrentState.Outbound:
                    return SystemAgentState.Outbound;
                case CurrentState.OutboundHold:
                    return SystemAgentState.OutboundHold;
                case CurrentState.OffHook:
                    return SystemAgentState.OffHook;
                case CurrentState.IncomingNonAcd:
                    return SystemAgentState.RingingNonAcd;
                default:
                    // A new CurrentState member throws here until it is mapped.
                    throw new ArgumentOutOfRangeException(nameof(state), state, null);
            }
        }
        #endregion
        /////Multi-Color states
        #region State Info - System States
        private static readonly Brush mAvailableBrush =
            new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FF64CE0E")));
        /// <summary>
        /// The brushes are shared statics, so callers must not modify them.
        /// </summary>
        private static readonly Brush mUnavailableBrush =
            new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFFFCF23")));
        private static readonly Brush mActiveBrush =
            new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FFFF0000")));
        private static readonly Brush mNonACDBrush =
            new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FF007FFF")));
        private static readonly Brush mUnknownBrush =
            new SolidColorBrush((Color)(ColorConverter.ConvertFromString("#FF858585")));

        private static Dictionary<SystemAgentState, string> mAgentStateNameMap = new Dictionary<SystemAgentState, string>();

        /// <summary>
        /// Translates the system state into a color for status UI representation
        /// </summary>
        public static Brush ColorOf(this SystemAgentState state)
        {
            switch (state)
            {
                case SystemAgentState.Idle:
                    return mAvailableBrush;
                case SystemAgentState.Acd:
                case SystemAgentState.AcdHold:
                case SystemAgentState.DoNotDisturb:
                case SystemAgentState.Ringing:
                case SystemAgentState.RingingNonAcd:
                    return mActiveBrush;
                case SystemAgentState.NonAcd:
                case SystemAgentState.NonAcdHold:
                case SystemAgentState.Outbound:
                case SystemAgentState.OutboundHold:
                case SystemAgentState.OffHook:
                    return mNonACDBrush;
                case SystemAgentState.MakeBusy:
                case SystemAgentState.WorkTimer:
                case SystemAgentState.NotPresent:
                    return mUnavailableBrush;
                // Unknown and any unlisted state, including LoggedOff, share the grey brush.
                case SystemAgentState.Unknown:
                default:
                    return mUnknownBrush;
            }
        }

        /// <summary>
        /// Sets the localization of each SystemAgentState.
        /// </summary>
        /// <param name="names">Dictionary of names to use.</param>
        public static void SetSystemAgentStateTitles(Dictionary<SystemAgentState, string> names)
        {
            // The reference is stored as given, so later changes to the caller's dictionary show
            // up here. Passing null makes NameOf return an empty string.
            mAgentStateNameMap = names;
        }

        /// <summary>
        /// Translates the system state into a localized name.
        /// </summary>
        public static string NameOf(this SystemAgentState state)
        {
            // An empty string is returned both before the titles are set and for a state with no
            // title.
            if (mAgentStateNameMap.IsNullOrEmpty())
                return "";

            return mAgentStateNameMap.ContainsKey(state)
                ? mAgentStateNameMap[state]
                : "";
        }
        #endregion
        #region Server Detection
        /// <summary>
        /// Verifies that whether a given node type is a voice related server type or not.
        /// </summary>
        /// <param name="nodeType">Node type to detect</param>
        public static bool IsVoiceServer(this NodeTypes nodeType)
        {
            return nodeType == NodeTypes.Prompting ||
                nodeType == NodeTypes.Agent ||
                nodeType == NodeTypes.Supervisor ||
                nodeType == NodeTypes.Technical ||
                nodeType == NodeTypes.Cadvp ||
                nodeType == NodeTypes.Icr1 ||
                nodeType == NodeTypes.Icr2 ||
                nodeType == NodeTypes.Relaygw ||
                nodeType == NodeTypes.VoipGateway ||
                nodeType == NodeTypes.Icm;
        }
        #endregion
        #region Various utilities
        /// <summary>
        /// Redraws the element into a bitmap thereby allowing for a visual copy to be captured and used.
        /// </summary>
        /// <remarks>This is expensive so it should not be used in large numbers.</remarks>
        /// <param name="element">Element to capture the visual for.</param>
        public static ImageBrush CaptureImageForBrush(this FrameworkElement element)
        {
            if (element == null)
                return null;

            // The size is truncated to whole pixels. A zero width or height, for example on an
            // element that was never laid out, makes RenderTargetBitmap throw.
            var width = (int)element.ActualWidth;
            var height = (int)element.ActualHeight;

            //create PixelFormat DefaultPixelFormat
            var pixelFormat = PixelFormats.Default;

            //create VisualBrush from given visual object
            var brush = new VisualBrush(element);

            var visual = new DrawingVisual();
            var drawingContext = visual.RenderOpen();
            // The element is drawn through a VisualBrush into a rectangle at 0,0, so the capture
            // is not shifted by the element's position in its parent.
            drawingContext.DrawRectangle(brush, null, new Rect(0, 0, width, height));
            drawingContext.Close();

            //create RenderTargetBitmap with width, height and resolution
            var bmp = new RenderTargetBitmap(width, height, 96, 96, pixelFormat);
            bmp.Render(visual);

            var newImageBrush = new ImageBrush(BitmapFrame.Create(bmp));
            return newImageBrush;
        }

        /// <summary>
        /// Returns whether a DateTime is valid by checking to see if the value in the date time object is equal to MinValue or MaxValue
        /// </summary>
        public static bool IsValidDateTime(this DateTime dateTime)
        {
            // MinValue and MaxValue are treated as placeholder values that mean "no date".
            return (dateTime != DateTime.MinValue) && (dateTime != DateTime.MaxValue);
        }
        #endregion
    }
}
