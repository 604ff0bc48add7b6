/*
 * An add/edit dialog for one Halls record. The constructor sets the shared ClassAddEdit.ID flag (0
 * add, 1 edit) and binds the entity. On load, an add proposes the next ID, an edit trims the name,
 * and both load the floors list. OK copies ID and floor into the entity, adds it only when new,
 * saves, refreshes the main window and closes.
 */
using System;
using System.Linq;
using System.Windows;

namespace Museum.AddEditWindows
{
    public partial class HallsWindow : Window
    {
        private Entities _entities;
        private Halls _halls;
        private MainWindow _mainWindow;

        public HallsWindow(Halls halls, Entities entities, MainWindow main)
        {
            InitializeComponent();

            if (halls == null)
            {
                this.Title = "Добавление";
                _halls = new Halls();
                // Read later in Window_Loaded and SaveChanges to tell add from edit.
                ClassAddEdit.ID = 0;
            }
            else
            {
                this.Title = "Изменение";
                _halls = halls;
                ClassAddEdit.ID = 1;
            }

            _entities = entities;
            _mainWindow = main;
            this.DataContext = _halls;
        }
        protected void SaveChanges()
        {
            Validate();
            if (ClassAddEdit.ID == 0)
            {
                // An edited hall is not added again; it is saved as it is.
                _entities.Halls.Add(_halls);
            }
            _entities.SaveChanges();
            _mainWindow.Read();
        }
        private void Validate()
        {
            // Throws FormatException if the ID box does not hold a number.
            _halls.HallID = Convert.ToInt32(TextBoxId.Text);
            // A floor with no selection gives null here.
            _halls.Floor = (int?)ComboBoxFloor.SelectedValue;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (ClassAddEdit.ID == 0)
                TextBoxId.Text = ((_entities.Halls.Select(x => (int?)x.HallID).Max() ?? 0) + 1).ToString();
            if (ClassAddEdit.ID == 1)
                TextBoxName.Text = TextBoxName.Text.Trim();
            ComboBoxFloor.ItemsSource = _entities.Floors.ToList();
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
