/*
 * Stand-in for the phone platform that Xamarin.Forms runs on (its renderers and OS services), which
 * does not exist off a phone. It gives Device its platform services, gives Application the system
 * resources it asks DependencyService for, marks the pages on screen as shown (enabled and
 * appeared, as a renderer would), and holds the alerts those pages raise until the user answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Museum.Host
{
    public static class PhonePlatform
    {
        static readonly PropertyInfo isPlatformEnabled = typeof(VisualElement).GetProperty("IsPlatformEnabled", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        static readonly MethodInfo sendAppearing = typeof(Page).GetMethod("SendAppearing", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        static readonly MethodInfo sendDisappearing = typeof(Page).GetMethod("SendDisappearing", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        static readonly object alertSubscriber = new object();
        static List<Page> shown = new List<Page>();

        /// <summary>Alerts raised by pages on screen and not yet answered, oldest first.</summary>
        public static List<AlertArguments> Alerts { get; } = new List<AlertArguments>();

        public static void Init()
        {
            Device.PlatformServices = new PlatformServices();
            Device.Info = new PhoneScreen();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            Alerts.Clear();
            shown.Clear();
            MessagingCenter.Unsubscribe<Page, AlertArguments>(alertSubscriber, Page.AlertSignalName);
            MessagingCenter.Subscribe<Page, AlertArguments>(alertSubscriber, Page.AlertSignalName, (page, alert) =>
            {
                // As on a phone, an alert is shown only while the page that raised it is on screen.
                if (OnScreen().Contains(page))
                    Alerts.Add(alert);
            });
        }

        /// <summary>The pages on screen: the main page, its menu while presented, and the detail's current page.</summary>
        static List<Page> OnScreen()
        {
            var pages = new List<Page>();
            Add(pages, Application.Current?.MainPage);
            return pages;
        }

        static void Add(List<Page> pages, Page page)
        {
            if (page == null) return;
            pages.Add(page);
            if (page is FlyoutPage flyout)
            {
                if (flyout.IsPresented) Add(pages, flyout.Flyout);
                Add(pages, flyout.Detail);
            }
            else if (page is NavigationPage navigation)
                Add(pages, navigation.CurrentPage);
        }

        /// <summary>What a renderer does: pages that left the screen disappear, those on it are enabled and appear.</summary>
        public static void Render()
        {
            var pages = OnScreen();
            foreach (var page in shown.Except(pages))
                sendDisappearing.Invoke(page, null);
            foreach (var page in pages)
            {
                isPlatformEnabled.SetValue(page, true);
                sendAppearing.Invoke(page, null);
            }
            shown = pages;
        }

        /// <summary>The user's answer to the oldest alert: true for its accept button.</summary>
        public static void Answer(bool accept)
        {
            var alert = Alerts[0];
            Alerts.RemoveAt(0);
            alert.SetResult(accept);
        }

        class PhoneScreen : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);
            public override Size ScaledScreenSize => new Size(360, 640);
            public override double ScalingFactor => 3;
        }

        class SystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public string RuntimePlatform => "Host";

            public void BeginInvokeOnMainThread(Action action) => action();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size == NamedSize.Default ? 14 : 10 + 2 * (int)size;

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => { if (!callback()) timer.Dispose(); }, null, interval, interval);
            }

            // Nothing the app does on this platform asks for the rest.
            public Ticker CreateTicker() => throw new NotSupportedException();
            public string GetHash(string input) => throw new NotSupportedException();
            public string GetMD5Hash(string input) => throw new NotSupportedException();
            public Color GetNamedColor(string name) => throw new NotSupportedException();
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) => throw new NotSupportedException();
            public void QuitApplication() => throw new NotSupportedException();
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
        }
    }
}
