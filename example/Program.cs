// Writes one resource of QUADAVO.Imap.Properties.Resources to standard output:
// dotnet run --project example -- NAME [CULTURE]
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using QUADAVO.Imap.Properties;

// Only static non-public string or byte[] properties count as resources, and this one list serves
// both the lookup and the usage text.
var resources = typeof(Resources).GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
    .Where(p => p.PropertyType == typeof(string) || p.PropertyType == typeof(byte[])).ToList();
// With no argument this also yields null, so the program prints the usage list and exits with 1.
var resource = resources.Find(p => args.Length > 0 && p.Name == args[0]);
if (resource == null) {
    Console.Error.WriteLine("Usage: NAME [CULTURE], where NAME is one of:");
    resources.ForEach(p => Console.Error.WriteLine("  " + p.Name));
    return 1;
}
if (args.Length > 1) {
    Resources.Culture = CultureInfo.GetCultureInfo(args[1]);
}
var value = resource.GetValue(null);
using var output = Console.OpenStandardOutput();
// Byte arrays are written unchanged, and strings are written as UTF-8 without a byte order mark.
output.Write(value as byte[] ?? new UTF8Encoding(false).GetBytes((string)value));
return 0;
