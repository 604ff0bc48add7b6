/*
 * Holds one static integer shared by every part of the application.
 */
using System.Windows;
using System.Windows.Controls;

namespace Museum
{
    public class ClassAddEdit
    {
        static public int ID { get; set; }
    }
}
