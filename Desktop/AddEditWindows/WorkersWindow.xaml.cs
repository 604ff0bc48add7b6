/*
 * An add/edit dialog for one Workers record. The constructor sets the shared ClassAddEdit.ID flag
 * and binds the entity. On load, an add proposes the next ID, an edit trims the three name fields,
 * and both fill the post and gender lists. OK copies ID, post, birthday and gender from the
 * controls into the entity, adds it only when new, saves, refreshes the main window and closes.
 */
using System;
using System.Linq;
using System.Windows;

namespace Museum.AddEditWindows
{
    public partial class WorkersWindow : Window
    {
        private Entities _entities;
        private Workers _workers;
        private MainWindow _mainWindow;

        public WorkersWindow(Workers workers, Entities entities, MainWindow main)
        {
            InitializeComponent();

            if (workers == null)
            {
                this.Title = "Добавление";
                _workers = new Workers();
                // Static flag shared with the other dialogs: 0 means add, 1 means edit.
                ClassAddEdit.ID = 0;
            }
            else
            {
                this.Title = "Изменение";
                _workers = workers;
                ClassAddEdit.ID = 1;
            }

            _entities = entities;
            _mainWindow = main;
            this.DataContext = _workers;
        }
        protected void SaveChanges()
        {
            Validate();
            if (ClassAddEdit.ID == 0)
            {
                // Only a new worker is added; an edited one is saved as it is.
                _entities.Workers.Add(_workers);
            }
            _entities.SaveChanges();
            _mainWindow.Read();
        }
        private void Validate()
        {
            // Throws FormatException for non-numeric ID text.
            _workers.WorkerID = Convert.ToInt32(TextBoxId.Text);
            // An empty combo box or date picker writes null into the matching field.
            _workers.Post = (int?)ComboBoxPost.SelectedValue;
            _workers.Birthday = DatePickerBDay.SelectedDate;
            _workers.Gender = (int?)ComboBoxGender.SelectedValue;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (ClassAddEdit.ID == 0)
                TextBoxId.Text = ((_entities.Workers.Select(x => (int?)x.WorkerID).Max() ?? 0) + 1).ToString();
            if (ClassAddEdit.ID == 1)
            {
                // The three name parts are trimmed on edit so stored trailing spaces do not show.
                TextBoxFName.Text = TextBoxFName.Text.Trim();
                TextBoxMName.Text = TextBoxMName.Text.Trim();
                TextBoxLName.Text = TextBoxLName.Text.Trim();
            }
            ComboBoxPost.ItemsSource = _entities.Posts.ToList();
            ComboBoxGender.ItemsSource = _entities.Genders.ToList();
        }

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            SaveChanges();
            this.Close();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
