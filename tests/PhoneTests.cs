/*
 * Drives the walking guide through the Phone helper as a user would, with menu picks, GPS fixes
 * near the sample places, alert answers and list picks, then reads the resulting rows, labels and
 * alerts. Other tests cover the distance formula, repository saves and deletes, and the image
 * converters. Each test builds a new Phone over a fresh database seeded from Places.sql, so visits
 * marked in one test don't reach the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Museum.Helpers;
using Museum.Host;
using Museum.Model;
using Xamarin.Forms;
using Xunit;

namespace Museum.Tests
{
    /// <summary>
    /// The tests share the static App.Repository and geolocator, which is why parallel test runs
    /// are turned off for the assembly.
    /// </summary>
    public class PhoneTests
    {
        // Sample places of Places.sql, 1 to 3, lie on one parallel, about 265 m apart.
        const double Latitude = 61.67, Place1 = 50.825, Place2 = 50.83, Place3 = 50.835;
        // Degrees of latitude there for about 9 m and about 11 m.
        const double NineMetres = 0.00008, ElevenMetres = 0.0001;

        [Fact]
        public void DistanceOfAKnownPairAndOfIdenticalPoints()
        {
            // Checked to one decimal: 0.005 degrees of longitude at this latitude is about 264.8
            // m. Identical points give exactly 0, which the proximity check skips.
            Assert.Equal(264.8, Distance.GetToDistance(Place1, Latitude, Place2, Latitude), 1);
            Assert.Equal(0, Distance.GetToDistance(Place1, Latitude, Place1, Latitude));
        }

        [Fact]
        public void StartShowsTheMenuAndTheFirstDetailPage()
        {
            var phone = new Phone();

            var menu = ((MasterPage)phone.Main.Flyout).ListView.ItemsSource.Cast<MasterPageItem>().Select(x => x.Title);
            Assert.Equal(new[] { "Не открытые места", "Открытые места", "О приложении", "Инструкция" }, menu);
            Assert.IsType<ClosePlacePage>(phone.Current);
            Assert.Equal(3, App.Repository.GetPlaces().Count());
        }

        [Fact]
        public void EachMenuEntryOpensANewInstanceOfItsPage()
        {
            var phone = new Phone();
            var first = phone.Current;

            phone.Menu("Не открытые места");
            Assert.IsType<ClosePlacePage>(phone.Current);
            // Picking the entry of the page already shown still builds a new page.
            Assert.NotSame(first, phone.Current);
            phone.Menu("Открытые места");
            Assert.IsType<OpenPlacePage>(phone.Current);
            phone.Menu("О приложении");
            Assert.IsType<AboutPage>(phone.Current);
            phone.Menu("Инструкция");
            Assert.IsType<Instruction>(phone.Current);
        }

        [Fact]
        public void UnvisitedPlacesAreListedWithTheirDistancesNearestFirstWhenThePageAppearsAgain()
        {
            var phone = new Phone();
            // Marked before the page opens, because its view model reads the unvisited places only
            // when built, so place 2 is left out.
            Visit(2);
            phone.Menu("Не открытые места");

            // 0.005 degrees east of place 3 puts it about 265 m away and place 1 about 794 m; the
            // rows keep their earlier order, as the list isn't sorted again yet.
            phone.Fix(Latitude, Place3 + 0.005);
            Assert.Equal(new[] { "Магазин «Зингер» | 794 м", "Модное ателье | 265 м" }, Texts(phone.Current));
            phone.Show(() => phone.Navigation.PushAsync(new ContentPage()));
            // Pushing and popping makes the page reappear, and OnAppearing sorts by the new
            // distances.
            phone.Show(() => phone.Navigation.PopAsync());
            Assert.Equal(new[] { "Модное ателье | 265 м", "Магазин «Зингер» | 794 м" }, Texts(phone.Current));
        }

        [Fact]
        public void AFixWithinTenMetresVibratesSavesAndAnnouncesThePlaceOnce()
        {
            var phone = new Phone();
            var screen = new StringWriter();
            // The vibration prints to the console, so capturing it shows the 500 ms request.
            Console.SetOut(screen);

            // No menu pick: the page opened at start is on screen and listening, and about 9 m is
            // inside the 10-unit limit.
            phone.Fix(Latitude + NineMetres, Place1);
            Assert.Contains("500", screen.ToString());
            Assert.True(App.Repository.GetPlace(1).Visites);
            var alert = Assert.Single(PhonePlatform.Alerts);
            Assert.Equal(("Поздравляю!", "Вы открыли неизвестный объект №1", "Посмотреть", "Отмена"), (alert.Title, alert.Message, alert.Accept, alert.Cancel));

            // Accepting completes the awaited alert, and the page then pushes the details of place
            // 1.
            PhonePlatform.Answer(true);
            Assert.Equal("Магазин «Зингер»", Settled(phone).Title);
            phone.Navigation.PopAsync().Wait();
            // No alert this time, since place 1 is marked visited in the list and no longer
            // checked.
            phone.Fix(Latitude + NineMetres, Place1);
            Assert.Empty(PhonePlatform.Alerts);
        }

        [Fact]
        public void OnlyAnUnvisitedPlaceWithinTenMetresIsAnnounced()
        {
            var phone = new Phone();
            Visit(2);
            phone.Menu("Не открытые места");

            // About 11 m from place 1 is outside the limit, and place 2 was visited before the
            // page was built.
            phone.Fix(Latitude + ElevenMetres, Place1);
            phone.Fix(Latitude + NineMetres, Place2);
            Assert.Empty(PhonePlatform.Alerts);
            Assert.False(App.Repository.GetPlace(1).Visites);

            phone.Fix(Latitude + NineMetres, Place3);
            // Alerts are held only for pages on screen, so the single alert belongs to the page
            // opened from the menu.
            Assert.Equal("Вы открыли неизвестный объект №3", Assert.Single(PhonePlatform.Alerts).Message);
            PhonePlatform.Answer(false);
            Assert.IsType<ClosePlacePage>(Settled(phone));
        }

        [Fact]
        public void OpenPlacesListsTheVisitedOnesAndPickingOneOpensItsDetails()
        {
            var phone = new Phone();
            Visit(1);
            Visit(3);
            phone.Menu("Открытые места");

            Assert.Equal(new[] { "Магазин «Зингер»", "Модное ателье" }, Texts(phone.Current));
            // Selecting the stored place opens its details page, titled with its name.
            Phone.Find<ListView>(phone.Current).SelectedItem = App.Repository.GetPlace(3);
            Assert.Equal("Модное ателье", Settled(phone).Title);

            // A place found while the details are open shows once the list is back.
            PhonePlatform.Render();
            // Marked while the list is hidden; the expected rows show the list is read again when
            // it reappears.
            Visit(2);
            phone.Show(() => phone.Navigation.PopAsync());
            Assert.Equal(new[] { "Магазин «Зингер»", "Дом Георга Зебальда", "Модное ателье" }, Texts(phone.Current));
        }

        [Fact]
        public void DetailsPageShowsTheNameDescriptionAndPictures()
        {
            var phone = new Phone();
            var place = App.Repository.GetPlace(2);

            phone.Navigation.PushAsync(new DetailsPage(place)).Wait();

            Assert.Equal("Дом Георга Зебальда", phone.Current.Title);
            // Find searches depth first, so this is the page's first label, which holds the
            // description.
            Assert.Equal(place.Description, Phone.Find<Label>(phone.Current).Text);
            var row = Assert.IsType<CustomCell>(Assert.Single(Phone.Rows(phone.Current)));
            Assert.Equal("Пример. Фасад дома", Phone.Find<Label>(row.View).Text);
            Assert.NotNull(Image(Phone.Find<Image>(row.View).Source));
        }

        [Fact]
        public void AboutAndInstructionShowTheirTexts()
        {
            var phone = new Phone();
            phone.Menu("О приложении");
            Assert.StartsWith("Мобильное приложение «Прогулки по Спасской»", Phone.Find<Label>(phone.Current).Text);
            phone.Menu("Инструкция");
            Assert.Contains("10 метров", Phone.Find<Label>(phone.Current).Text);
        }

        [Fact]
        public void RepositoryInsertsANewRowAndUpdatesAStoredOneById()
        {
            new Phone();
            var repository = App.Repository;

            var place = new Place { Name = "Новое место", Latitude = Latitude, Longitude = Place1 };
            // Inserting returns the one row added and sets Id to 4, after the three seeded places;
            // saving it again updates and returns the Id.
            Assert.Equal(1, repository.SavePlace(place));
            Assert.Equal(4, place.Id);
            place.Name = "Другое имя";
            Assert.Equal(4, repository.SavePlace(place));
            Assert.Equal("Другое имя", repository.GetPlace(4).Name);
            Assert.Equal(4, repository.GetAll().Count());
            repository.DeletePlace(4);
            Assert.Equal(3, repository.GetPlaces().Count());

            var picture = new Picture { Name = "Pictures.singer.png", PlaceId = 1 };
            repository.SavePicture(picture);
            picture.Description = "Ещё одна";
            repository.SavePicture(picture);
            Assert.Equal("Ещё одна", repository.GetPicture(picture.Id).Description);
            Assert.Equal(4, repository.GetPictures().Count());
            repository.DeletePicture(picture.Id);
            Assert.Equal(3, repository.GetPictures().Count());
        }

        [Fact]
        public void ConvertersTurnPathsIntoEmbeddedOrFileImages()
        {
            new Phone();
            // A path that includes its folder becomes an embedded resource stream, while a bare
            // file name yields a source whose stream is null.
            Assert.NotNull(Image((ImageSource)new LocalImagePathConverter().Convert("Pictures/singer.png", null, null, null)));
            Assert.NotNull(Image((ImageSource)new LocalIEnumerable().Convert("Pictures/zebald.png", null, null, null)));
            Assert.Null(Image((ImageSource)new LocalImagePathConverter().Convert("singer.png", null, null, null)));

            var file = new StringToFileImageSourceConverter();
            // The file converter keeps the path unchanged and gives no source for null or empty
            // input.
            Assert.Equal("photo.png", ((FileImageSource)file.Convert("photo.png", null, null, null)).File);
            Assert.Null(file.Convert(null, null, null, null));
            Assert.Null(file.Convert("", null, null, null));
        }

        static void Visit(int id)
        {
            // Marks the place visited in the repository only; pages built afterwards see it.
            var place = App.Repository.GetPlace(id);
            place.Visites = true;
            App.Repository.SavePlace(place);
        }

        static string[] Texts(Page page) =>
            Phone.Rows(page).Cast<TextCell>().Select(x => string.IsNullOrEmpty(x.Detail) ? x.Text : $"{x.Text} | {x.Detail}").ToArray();

        /// <summary>
        /// Blocks on the stream task; a null result means no resource matched.
        /// </summary>
        static Stream Image(ImageSource source) => ((StreamImageSource)source).Stream(CancellationToken.None).Result;

        /// <summary>The current page once navigation that an answer or a pick started has finished.</summary>
        static Page Settled(Phone phone)
        {
            // An answer or pick starts navigation that finishes asynchronously, and the pause lets
            // it complete before the page is read.
            Thread.Sleep(100);
            return phone.Current;
        }
    }
}
