/*
 * An add/edit dialog for one Exhibits record, built the same way as the other dialogs. The
 * constructor sets the shared ClassAddEdit.ID flag and binds the entity. On load, an add proposes
 * the next ID, an edit trims the name and description, and both fill the hall and worker lists. OK
 * copies ID, worker and hall into the entity, adds it only when new, saves, refreshes the main
 * window and closes.
 */
using System;
using System.Linq;
using System.Windows;

namespace Museum.AddEditWindows
{
    public partial class ExhibitsWindow : Window
    {
        private Entities _entities;
        private Exhibits _exhibits;
        private MainWindow _mainWindow;

        public ExhibitsWindow(Exhibits exhibits, Entities entities, MainWindow main)
        {
            InitializeComponent();

            if (exhibits == null)
            {
                this.Title = "Добавление";
                _exhibits = new Exhibits();
                // Static flag shared with the other dialogs: 0 means add, 1 means edit.
                ClassAddEdit.ID = 0;
            }
            else
            {
                this.Title = "Изменение";
                _exhibits = exhibits;
                ClassAddEdit.ID = 1;
            }

            _entities = entities;
            _mainWindow = main;
            this.DataContext = _exhibits;
        }

        protected void SaveChanges()
        {
            Validate();
            if (ClassAddEdit.ID == 0)
            {
                _entities.Exhibits.Add(_exhibits);
            }
            // No check runs before saving; any exception from this call stops ButtonOK_Click
            // before Close.
            _entities.SaveChanges();
            _mainWindow.Read();
        }

        private void Validate()
        {
            // Throws FormatException for non-numeric ID text.
            _exhibits.ExhibitID = Convert.ToInt32(TextBoxId.Text);
            _exhibits.Responsible = (int?)ComboBoxWorker.SelectedValue;
            _exhibits.HallExhibit = (int?)ComboBoxHall.SelectedValue;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (ClassAddEdit.ID == 0)
                TextBoxId.Text = ((_entities.Exhibits.Select(x => (int?)x.ExhibitID).Max() ?? 0) + 1).ToString();
            ComboBoxHall.ItemsSource = _entities.Halls.ToList();
            ComboBoxWorker.ItemsSource = _entities.Workers.ToList();
            if (ClassAddEdit.ID == 1)
            {
                // Edited values can carry trailing spaces, which are trimmed here for display.
                TextBoxName.Text = TextBoxName.Text.Trim();
                TextBoxDescription.Text = TextBoxDescription.Text.Trim();
            }
        }

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            SaveChanges();
            // The window closes after every completed save, with no option to stay open.
            this.Close();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
