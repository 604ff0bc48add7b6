/*
 * Loads an image from a file path, and returns no image for a null or empty string.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

public class StringToFileImageSourceConverter : IValueConverter
{

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var s = (string)value;
        return string.IsNullOrEmpty(s) ? null : ImageSource.FromFile(s);
    }

    /// <summary>
    /// Bindings using this converter can only be one-way.
    /// </summary>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
