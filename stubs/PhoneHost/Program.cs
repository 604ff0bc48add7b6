/*
 * The start example: does a phone's part for the walking guide. It starts the stand-in platform,
 * creates the real App over a places database in the folder given as the first argument (a new
 * temporary folder when none is given), and lets a user drive it by typed lines. After each line
 * it prints what the screen shows.
 *
 *   menu          open the menu        menu N   pick menu entry N
 *   gps LAT LON   hand the GPS a fix   pick N   pick row N of the page's list
 *   back          go back              yes, no  answer the alert
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Plugin.Geolocator;
using Xamarin.Forms;

namespace Museum.Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            var folder = args.Length > 0 ? args[0] : Directory.CreateTempSubdirectory("museum-phone").FullName;
            Directory.CreateDirectory(folder);
            PhonePlatform.Init();
            var app = new App(Path.Combine(folder, "places.db"));
            var main = (FlyoutPage)app.MainPage;
            // The first screen shows the menu beside the first page.
            ShowPage(main.Flyout);
            Show();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                Console.WriteLine("> " + line);
                try
                {
                    Do(main, words);
                }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is InvalidOperationException)
                {
                    Console.WriteLine("? " + e.Message);
                }
                Show();
            }
        }

        static void Do(FlyoutPage main, string[] words)
        {
            var navigation = (NavigationPage)main.Detail;
            switch (words[0])
            {
                case "menu" when words.Length == 1:
                    main.IsPresented = true;
                    break;
                case "menu":
                    main.IsPresented = true;
                    Pick(((MasterPage)main.Flyout).ListView, words[1]);
                    break;
                case "gps":
                    ((GeolocatorStandIn)CrossGeolocator.Current).Report(Number(words[1]), Number(words[2]));
                    break;
                case "pick":
                    Pick(Views(navigation.CurrentPage).OfType<ListView>().First(), words[1]);
                    break;
                case "back":
                    if (navigation.StackDepth > 1) navigation.PopAsync().Wait();
                    break;
                case "yes":
                case "no":
                    if (PhonePlatform.Alerts.Count > 0) PhonePlatform.Answer(words[0] == "yes");
                    break;
                default:
                    throw new ArgumentException("unknown command");
            }
            // Lets handlers that were started (async void) settle before the screen is read.
            Thread.Sleep(100);
        }

        static double Number(string word) => double.Parse(word, CultureInfo.InvariantCulture);

        static void Pick(ListView list, string row)
        {
            list.SelectedItem = list.ItemsSource.Cast<object>().ElementAt(int.Parse(row) - 1);
        }

        static void Show()
        {
            PhonePlatform.Render();
            var main = (FlyoutPage)Application.Current.MainPage;
            if (main.IsPresented) ShowPage(main.Flyout);
            ShowPage(((NavigationPage)main.Detail).CurrentPage);
            foreach (var alert in PhonePlatform.Alerts)
                Console.WriteLine($"  [{alert.Title}] {alert.Message}   ({alert.Accept}: yes / {alert.Cancel}: no)");
            Console.WriteLine();
        }

        static void ShowPage(Page page)
        {
            Console.WriteLine($"== {page.Title} ==");
            foreach (var view in Views(page))
            {
                if (view is Label label)
                    Console.WriteLine("  " + label.Text);
                else if (view is ListView list)
                {
                    int n = 0;
                    foreach (Cell cell in ((ITemplatedItemsView<Cell>)list).TemplatedItems)
                        Console.WriteLine($"  {++n}. " + Row(cell));
                }
            }
        }

        static IEnumerable<View> Views(Page page) => Descendants(((ContentPage)page).Content);

        static IEnumerable<View> Descendants(View view)
        {
            yield return view;
            var children = view is ScrollView scroll ? new[] { scroll.Content }
                : view is Layout<View> layout ? layout.Children.ToArray() : new View[0];
            foreach (var child in children)
                foreach (var descendant in Descendants(child))
                    yield return descendant;
        }

        static string Row(Cell cell)
        {
            if (cell is TextCell text)
                return string.IsNullOrEmpty(text.Detail) ? text.Text : $"{text.Text} | {text.Detail}";
            return string.Join(" | ", Descendants(((ViewCell)cell).View).Select(v =>
                v is Label label ? label.Text
                : v is Image image ? "картинка " + (Found(image.Source) ? "есть" : "не найдена")
                : null).Where(s => s != null));
        }

        static bool Found(ImageSource source)
        {
            using (var stream = (source as StreamImageSource)?.Stream(CancellationToken.None).Result)
                return stream != null;
        }
    }
}
