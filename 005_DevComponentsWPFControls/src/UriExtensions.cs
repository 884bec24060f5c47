using System;

namespace DevComponents.WPF.Controls
{
    public static class UriExtensions
    {
        /// <summary>
        /// Returns the pack URI of a file built as a Resource into this assembly; the relative path
        /// may use backslashes, as in "ShaderEffects\\InvertColorEffect.ps".
        /// </summary>
        public static Uri MakePackUri(string relativeFile)
        {
            var assemblyName = typeof(UriExtensions).Assembly.GetName().Name;
            return new Uri("pack://application:,,,/" + assemblyName + ";component/" + relativeFile.Replace('\\', '/'), UriKind.Absolute);
        }
    }
}
