/*
 * Shows a fixed description of the walking guide. The label text is set in code rather than taken
 * from the bound view model.
 */
using Museum.Model;
using Museum.ModelView;
using Xamarin.Forms;

namespace Museum
{
    public partial class AboutPage : ContentPage
    {
        private MyLocationViewModel myVM;
        public AboutPage()
        {
            InitializeComponent();
            myVM = new MyLocationViewModel();
            // The view model is bound, but the about text below does not depend on it.
            BindingContext = myVM;
            AboutLabel.Text =
            $"Мобильное приложение «Прогулки по Спасской» - это история каждого уголка улицы Советской города Сыктывкара, которая до 1918 г. называлась Спасской; история города, загруженная прямо на Ваш смартфон.\r\n " +
            $"С помощью мобильного гида можно самостоятельно ознакомиться с памятными местами, достопримечательностями и историей улицы Советской, не пропустив ничего интересного и значимого. Например, узнать, где в городе находился фирменный магазин американской компании «Зингер», какое отношение к истории города имеет баварский подданный Георг Зебальд, где сто лет назад можно было купить готовое платье или головной убор. Ответы на эти и другие вопросы  можно будет узнать, гуляя по улице.\r\nМобильное приложение подготовлено совместно с Высшей школой программирования Озёрного университета при поддержке банка «Северный кредит». Куратор проекта – Иванова Мария, заведующая отделом истории Краеведческого собрания Озёрного края. Программист – Петров Олег, студент-дипломник Высшей школы программирования  Озёрного университета. Научный руководитель - Сидоров Павел Николаевич.";

        }


        /// <summary>
        /// Only runs the base behaviour; the page holds no state to refresh when it reappears.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
    }
}
