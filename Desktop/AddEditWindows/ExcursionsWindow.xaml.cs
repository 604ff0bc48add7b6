/*
 * An add/edit dialog for one Excursions record. The constructor takes either a new entity or the
 * one passed in, sets the shared ClassAddEdit.ID flag and binds the entity as DataContext. On
 * load, an add proposes the next ID, an edit cuts the stored time to hh:mm, and both fill the hall
 * and worker lists. OK copies the control values into the entity and saves only when the typed
 * time is one of the hourly slots. After saving it refreshes the main window and closes.
 */
using System;
using System.Linq;
using System.Windows;

namespace Museum.AddEditWindows
{
    public partial class ExcursionsWindow : Window
    {
        private Entities _entities;
        private Excursions _excursions;
        private MainWindow _mainWindow;
        private DateTime _now = DateTime.Now;
        /// <summary>
        /// Accepted start times, one per hour from 10:00 to 18:00; the typed time must equal one of
        /// these strings exactly.
        /// </summary>
        public string[] Times = new string[] {"10:00", "11:00", "12:00", "13:00", "14:00", "15:00", "16:00", "17:00", "18:00"};

        public ExcursionsWindow(Excursions excursions, Entities entities, MainWindow main)
        {
            InitializeComponent();

            if (excursions == null)
            {
                this.Title = "Добавление";
                _excursions = new Excursions();
                // ClassAddEdit.ID is a static flag (0 = add, 1 = edit) read again in Window_Loaded
                // and SaveChanges, so it must still hold this window's value when they run.
                ClassAddEdit.ID = 0;
            }
            else
            {
                this.Title = "Изменение";
                _excursions = excursions;
                ClassAddEdit.ID = 1;
            }

            _entities = entities;
            _mainWindow = main;
            this.DataContext = _excursions;
        }
        protected bool SaveChanges()
        {
            // The entity is filled from the controls before the time check, so it is changed even
            // when the save is then refused.
            Validate();
            int countTime = 0;
            // The trimmed text is compared with each slot; "10:00 " passes, while "10:30" or
            // "9:00" matches none and leaves countTime at 0.
            for (int i = 0; i < Times.Length; i++)
            {
                if(TextBoxTime.Text.Trim() == Times[i])
                {
                    countTime++;
                }
            }
            if (countTime!=0)
            {
                // Only a new entity is added to the set; an edited one was passed in by the caller
                // and is saved as it is.
                if (ClassAddEdit.ID == 0)
                {
                    _entities.Excursions.Add(_excursions);
                }
                _entities.SaveChanges();
                // Refresh the main window's lists so the saved row shows.
                _mainWindow.Read();
                return true;
            }
            else 
            {
                MessageBox.Show("Музей работает с 10:00 до 18:00!\nВыберите время в промежутке от вышесказанного!", "Предупреждение", MessageBoxButton.OK, MessageBoxImage.Hand);
                return false;
            }
        }
        private void Validate()
        {
            // Convert.ToInt32 throws FormatException if the ID box holds text that is not a
            // number.
            _excursions.ExcursionID = Convert.ToInt32(TextBoxId.Text);
            _excursions.HallExcursion = (int?)ComboBoxHall.SelectedValue;
            _excursions.Responsible = (int?)ComboBoxWorker.SelectedValue;
            _excursions.DateExcursion = DatePickerExcursion.SelectedDate;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // New ID is the largest existing one plus 1; on an empty table Max gives null, so the
            // ID becomes 0 + 1 = 1.
            if (ClassAddEdit.ID == 0)
                TextBoxId.Text = ((_entities.Excursions.Select(x => (int?)x.ExcursionID).Max() ?? 0) + 1).ToString();
            else
                TextBoxTime.Text = new string(TextBoxTime.Text.Trim().Take(5).ToArray());
            ComboBoxHall.ItemsSource = _entities.Halls.ToList();
            ComboBoxWorker.ItemsSource = _entities.Workers.ToList();
        }        

        private void ButtonOK_Click(object sender, RoutedEventArgs e)
        {
            // The window stays open when SaveChanges refuses the time.
            if (SaveChanges())
                this.Close();
        }

        private void ButtonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
