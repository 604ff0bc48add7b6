/*
 * Shows the museum tables in data grids and lets the user delete, add, edit, search and filter
 * their rows. Read builds a new Entities context, stores it in the entities field and reloads
 * every grid and filter list from it, and the other handlers query or change that same context.
 * Deletes save at once and then call Read. Add and edit open a modal window that gets the shared
 * context and this window, and Read runs once that dialog closes. Search and filter handlers
 * replace one grid's ItemsSource with a query result and leave the other grids as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using Museum.AddEditWindows;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;

namespace Museum
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Shared by every handler and passed to the edit windows; Read replaces it with a new
        /// instance, so entities loaded earlier belong to the old context.
        /// </summary>
        public Entities entities;

        public MainWindow()
        {
            // Must run before Read, because Read assigns to the named grids and combo boxes that
            // the XAML creates.
            InitializeComponent();
            Read();
        }

        public void Read()
        {
            // A fresh context drops everything the old one tracked or cached, so the grids show
            // the rows as they now are in the database.
            entities = new Entities();

            this.DataContext = entities.Database;

            // Each ToList runs its query now and gives the grid an in-memory snapshot that does
            // not change until the next Read.
            DataGridExcursions.ItemsSource = entities.Excursions.ToList();
            DataGridExhibits.ItemsSource = entities.Exhibits.ToList();
            DataGridHalls.ItemsSource = entities.Halls.ToList();
            DataGridWorkers.ItemsSource = entities.Workers.ToList();
            DataGridPosts.ItemsSource = entities.Posts.ToList();

            // The function result is copied into a list because an ObjectResult can be enumerated
            // only once, and the grid may enumerate its source more than once.
            DataGridToday.ItemsSource = entities.ExcursionToday().ToList();

            // Фильтры

            ComboBoxFilterWorker.ItemsSource = entities.Workers.ToList();
            // Both worker filters get Workers objects, and their handlers read only WorkerID from
            // the selected item.
            ComboBoxFilterResponsible.ItemsSource = entities.Workers.ToList();
            ComboBoxFilterFloor.ItemsSource = entities.Floors.Select(x => x.FloorNumber).ToList();
            ComboBoxFilterGender.ItemsSource = entities.Genders.Select(x => x.GenderName).ToList();
            // Post names are trimmed here, and the post filter trims PostName in its query too, so
            // the selected text and the stored names compare equal.
            ComboBoxFilterPost.ItemsSource = entities.Posts.Select(x => x.PostName.Trim()).ToList();
        }

        /// <summary>
        /// Методы для удаления записи из таблиц
        /// </summary>
        private void DeleteRowExcursion_Click(object sender, RoutedEventArgs e)
        {
            // The button's DataContext is the grid row item. It was loaded by the context still
            // held in entities, so Remove can mark it as deleted in that context.
            var x = (sender as Button).DataContext as Excursions;
            if (MessageBox.Show("Вы точно хотите удалить эту запись?", "Удаление", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                entities.Excursions.Remove(x); // Удаление записи в Базе данных таблицы
                // Read runs only after the save succeeds; if SaveChanges throws, the grids keep
                // their old contents.
                entities.SaveChanges(); // Сохранение всех изменений в данной сессии
                Read(); // Обновление 
            }

        }

        /// <summary>
        /// Same flow as the excursion delete: confirm, remove the tracked entity, save, then
        /// reload.
        /// </summary>
        private void DeleteRowExhibit_Click(object sender, RoutedEventArgs e)
        {
            var x = (sender as Button).DataContext as Exhibits;
            if (MessageBox.Show("Вы точно хотите удалить эту запись?", "Удаление", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                entities.Exhibits.Remove(x); // Удаление записи в Базе данных таблицы
                entities.SaveChanges(); // Сохранение всех изменений в данной сессии
                Read(); // Обновление 
            }
        }

        private void DeleteRowHall_Click(object sender, RoutedEventArgs e)
        {
            var x = (sender as Button).DataContext as Halls;
            if (MessageBox.Show("Вы точно хотите удалить эту запись?", "Удаление", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                entities.Halls.Remove(x); // Удаление записи в Базе данных таблицы
                entities.SaveChanges(); // Сохранение всех изменений в данной сессии
                Read(); // Обновление 
            }
        }

        private void DeleteRowWorker_Click(object sender, RoutedEventArgs e)
        {
            var x = (sender as Button).DataContext as Workers;
            if (MessageBox.Show("Вы точно хотите удалить эту запись?", "Удаление", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                entities.Workers.Remove(x); // Удаление записи в Базе данных таблицы
                entities.SaveChanges(); // Сохранение всех изменений в данной сессии
                Read(); // Обновление 
            }
        }

        private void DeleteRowPost_Click(object sender, RoutedEventArgs e)
        {
            var x = (sender as Button).DataContext as Posts;
            if (MessageBox.Show("Вы точно хотите удалить эту запись?", "Удаление", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                entities.Posts.Remove(x); // Удаление записи в Базе данных таблицы
                entities.SaveChanges(); // Сохранение всех изменений в данной сессии
                Read(); // Обновление 
            }
        }

        /// <summary>
        /// Метод для изменения записи в таблицах
        /// </summary>
        private void EditRowExcursion_Click(object sender, RoutedEventArgs e)
        {
            var x = (sender as Button).DataContext as Excursions;
            // ShowDialog blocks until the edit window closes. Read then reloads whether or not
            // anything was saved, so changes the window made through the shared context show up.
            ExcursionsWindow excursionsWindow = new ExcursionsWindow(x, entities, this);
            excursionsWindow.ShowDialog();
            Read();
        }

        private void EditRowExhibit_Click(object sender, RoutedEventArgs e)
        {
            var x = (sender as Button).DataContext as Exhibits;
            ExhibitsWindow exhibitsWindow = new ExhibitsWindow(x, entities, this);
            exhibitsWindow.ShowDialog();
            Read();
        }

        private void EditRowHall_Click(object sender, RoutedEventArgs e)
        {
            var x = (sender as Button).DataContext as Halls;
            HallsWindow hallsWindow = new HallsWindow(x, entities, this);
            hallsWindow.ShowDialog();
            Read();
        }

        private void EditRowWorker_Click(object sender, RoutedEventArgs e)
        {
            var x = (sender as Button).DataContext as Workers;
            WorkersWindow workersWindow = new WorkersWindow(x, entities, this);
            workersWindow.ShowDialog();
            Read();
        }

        private void EditRowPost_Click(object sender, RoutedEventArgs e)
        {
            var x = (sender as Button).DataContext as Posts;
            PostsWindow postsWindow = new PostsWindow(x, entities, this);
            postsWindow.ShowDialog();
            Read();
        }

        private void AddRowExcursionButton_Click(object sender, RoutedEventArgs e)
        {
            // Passes null where the edit handlers pass the selected row, and uses the same context
            // and window as they do.
            ExcursionsWindow excursionsWindow = new ExcursionsWindow(null, entities, this);
            excursionsWindow.ShowDialog();
            Read();
        }

        private void AddRowExhibitButton_Click(object sender, RoutedEventArgs e)
        {
            ExhibitsWindow exhibitsWindow = new ExhibitsWindow(null, entities, this);
            exhibitsWindow.ShowDialog();
            Read();
        }

        private void AddRowHallButton_Click(object sender, RoutedEventArgs e)
        {
            HallsWindow hallsWindow = new HallsWindow(null, entities, this);
            hallsWindow.ShowDialog();
            Read();
        }

        private void AddRowWorkerButton_Click(object sender, RoutedEventArgs e)
        {
            WorkersWindow workersWindow = new WorkersWindow(null, entities, this);
            workersWindow.ShowDialog();
            Read();
        }

        private void AddRowPostButton_Click(object sender, RoutedEventArgs e)
        {
            PostsWindow postsWindow = new PostsWindow(null, entities, this);
            postsWindow.ShowDialog();
            Read();
        }

        /// <summary>
        /// Методы для поиска
        /// </summary>
        private void TextBoxSearchExcursion_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (TextBoxSearchExcursion.Text != null)
            {
                // The text is lowered and trimmed before the query, so " Hall A " is searched as
                // "hall a".
                string input = TextBoxSearchExcursion.Text.ToLower().Trim();
                // The query runs in the database on every keystroke. An empty input makes Contains
                // match every excursion whose hall name is not null, so clearing the box shows
                // them all again.
                DataGridExcursions.ItemsSource = entities.Excursions.Where(x => x.Halls.HallName.Contains(input)).ToArray();
            }
        }

        private void TextBoxSearchExhibit_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (TextBoxSearchExhibit.Text != null)
            {
                
                string input = TextBoxSearchExhibit.Text.ToLower().Trim();
                // Matches on the exhibit name only, with the same lowered, trimmed input.
                DataGridExhibits.ItemsSource = entities.Exhibits.Where(x => x.ExhibitName.Contains(input)).ToArray();
            }
        }

        private void TextBoxSearchHall_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (TextBoxSearchHall.Text != null)
            {
                string input = TextBoxSearchHall.Text.ToLower().Trim();
                DataGridHalls.ItemsSource = entities.Halls.Where(x => x.HallName.Contains(input)).ToArray();
            }
        }

        private void TextBoxSearchWorker_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (TextBoxSearchWorker.Text != null)
            {
                string input = TextBoxSearchWorker.Text.ToLower().Trim();
                // A worker matches if the input appears in any of the three name parts.
                DataGridWorkers.ItemsSource = entities.Workers.Where(x => x.FirstName.Contains(input) || x.MiddleName.Contains(input) || x.LastName.Contains(input)).ToArray();
            }
        }

        private void TextBoxSearchPost_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (TextBoxSearchPost.Text != null)
            {
                string input = TextBoxSearchPost.Text.ToLower().Trim();
                // The posts search compares against the stored PostName without trimming it,
                // unlike the post filter.
                DataGridPosts.ItemsSource = entities.Posts.Where(x => x.PostName.Contains(input)).ToArray();
            }
        }

        /// <summary>
        /// Puts the caption text back in each filter box and empties each search box. Each Clear
        /// raises that box's TextChanged handler, and the final Read reloads every grid and list
        /// from a new context.
        /// </summary>
        private void ClearSearch_Click(object sender, RoutedEventArgs e)
        {
            ComboBoxFilterWorker.Text = "Экскурсовод";
            ComboBoxFilterResponsible.Text = "Ответственный";
            ComboBoxFilterFloor.Text = "Этаж";
            ComboBoxFilterGender.Text = "Пол";
            ComboBoxFilterPost.Text = "Должность";
            TextBoxSearchExhibit.Clear();
            TextBoxSearchExcursion.Clear();
            TextBoxSearchHall.Clear();
            TextBoxSearchWorker.Clear();
            TextBoxSearchPost.Clear();
            Read();
        }

        /// <summary>
        /// Методы для фильтра
        /// </summary>
        private void ComboBoxFilterWorker_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and then the else branch reloads
            // everything instead of filtering.
            if (ComboBoxFilterWorker.SelectedIndex >= 0)
            {
                var input = ((Workers)ComboBoxFilterWorker.SelectedItem).WorkerID;
                // Keeps the excursions whose Responsible key equals the chosen worker's ID, e.g.
                // choosing worker 3 keeps excursions with Responsible 3.
                DataGridExcursions.ItemsSource = entities.Excursions.Where(x => x.Responsible == input).ToArray();
            }
            else
                Read();
        }

        private void ComboBoxFilterResponsible_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ComboBoxFilterResponsible.SelectedIndex >= 0)
            {
                var input = ((Workers)ComboBoxFilterResponsible.SelectedItem).WorkerID;
                // This filter acts on the exhibits grid, even though it uses the same worker list
                // as the excursion filter.
                DataGridExhibits.ItemsSource = entities.Exhibits.Where(x => x.Responsible == input).ToArray();
            }
            else
                Read();
        }

        private void ComboBoxFilterFloor_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ComboBoxFilterFloor.SelectedIndex >= 0)
            {
                // The list holds boxed FloorNumber values, and they are unboxed as int? for the
                // comparison inside the query.
                var input = (int?)ComboBoxFilterFloor.SelectedItem;
                DataGridHalls.ItemsSource = entities.Halls.Where(x => x.Floors.FloorNumber == input).ToArray();
            }
            else
                Read();
        }

        private void ComboBoxFilterGender_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The gender and post filters both replace the workers grid, so choosing one puts the
            // caption back on the other and only one filter applies at a time.
            ComboBoxFilterPost.Text = "Должность";
            if (ComboBoxFilterGender.SelectedIndex >= 0)
            {

                var input = ComboBoxFilterGender.SelectedItem.ToString();
                // The gender is matched with Contains, not with equality.
                DataGridWorkers.ItemsSource = entities.Workers.Where(x => x.Genders.GenderName.Contains(input)).ToArray();
            }
            else
                Read();
        }

        private void ComboBoxFilterPost_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Resets the gender caption for the same reason the gender handler resets the post
            // caption.
            ComboBoxFilterGender.Text = "Пол";
            if (ComboBoxFilterPost.SelectedIndex >= 0)
            {

                var input = ComboBoxFilterPost.SelectedItem.ToString();
                // Both sides are trimmed, so a stored PostName with trailing spaces still equals
                // the trimmed value chosen from the list.
                DataGridWorkers.ItemsSource = entities.Workers.Where(x => x.Posts.PostName.Trim() == input).ToArray();
            }
            else
                Read();
        }
    }
}
