/*
 * Turns a slash-separated path into an embedded-resource image named under this assembly, so
 * "Images/a.png" in assembly Asm loads "Asm.Images.a.png".
 */
using System;
using System.Globalization;
using Xamarin.Forms;

public class LocalImagePathConverter : IValueConverter
{
    private static string _assembly;
    static LocalImagePathConverter()
    {
        // The assembly-qualified name reads "Type, Assembly, Version=…", so the second
        // comma-separated piece is the assembly name.
        _assembly = typeof(LocalImagePathConverter).AssemblyQualifiedName.Split(',')[1].Trim() + ".";
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
       
        return ImageSource.FromResource(_assembly + ((string)value).Replace('/', '.'));

    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
