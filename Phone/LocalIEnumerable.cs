/*
 * Same path-to-resource conversion as LocalImagePathConverter: the assembly name plus a dot is
 * prefixed and slashes become dots.
 */
using System;
using System.Globalization;
using Xamarin.Forms;


public class LocalIEnumerable : IValueConverter
{
    private static string _assembly;
    static LocalIEnumerable()
    {
        // Element 1 of the comma split is the assembly name.
        _assembly = typeof(LocalIEnumerable).AssemblyQualifiedName.Split(',')[1].Trim() + ".";
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {      
        return  ImageSource.FromResource(_assembly + ((string)value).Replace('/', '.'));
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
