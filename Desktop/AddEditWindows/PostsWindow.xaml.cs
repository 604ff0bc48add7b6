/*
 * An add/edit dialog for one Posts record. The constructor sets the shared ClassAddEdit.ID flag
 * and binds the entity. On load, an add proposes the next ID and an edit trims the name. OK writes
 * the ID from the text box, adds the entity only when new, saves, refreshes the main window and
 * closes.
 */
using System;
using System.Linq;
using System.Windows;

namespace Museum.AddEditWindows
{
    public partial class PostsWindow : Window
    {
        private Entities _entities;
        private Posts _posts;
        private MainWindow _mainWindow;

        public PostsWindow(Posts posts, Entities entities, MainWindow main)
        {
            InitializeComponent();

            if (posts == null)
            {
                this.Title = "Добавление";
                _posts = new Posts();
                // Static add/edit flag shared with the other dialogs; 0 here means add.
                ClassAddEdit.ID = 0;
            }
            else
            {
                this.Title = "Изменение";
                _posts = posts;
                ClassAddEdit.ID = 1;
            }

            _entities = entities;
            _mainWindow = main;
            this.DataContext = _posts;
        }
        protected void SaveChanges()
        {
            Validate();
            if (ClassAddEdit.ID == 0)
            {
                // Only a new post is added; an edited one is saved as it is.
                _entities.Posts.Add(_posts);
            }
            _entities.SaveChanges();
            _mainWindow.Read();
        }
        private void Validate()
        {
            // Only the ID is copied by hand; the other fields are left to the DataContext binding.
            _posts.PostID = Convert.ToInt32(TextBoxId.Text);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (ClassAddEdit.ID == 0)
                TextBoxId.Text = ((_entities.Posts.Select(x => (int?)x.PostID).Max() ?? 0) + 1).ToString();
            if (ClassAddEdit.ID == 1)
                TextBoxName.Text = TextBoxName.Text.Trim();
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
