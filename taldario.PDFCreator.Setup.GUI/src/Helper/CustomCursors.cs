/*
 * Provides a cursor built from bytes embedded in the application resources. A Lazy creates it once
 * on first use and shares it afterwards. Null resource data throws ArgumentNullException instead
 * of producing a cursor.
 */
using Optional.Unsafe;
using taldario.PDFCreator.Setup.Shared.Helper;
using System;
using System.IO;
using System.Windows.Input;

namespace taldario.PDFCreator.Setup.GUI.Helper
{
    public static class CustomCursors
    {
        private static readonly Lazy<Cursor> _whiteIBeamCursor = new Lazy<Cursor>(() =>
            LoadCursorFromResx(Properties.Resources.WhiteBeam));

        public static Cursor WhiteIBeamCursor => _whiteIBeamCursor.Value;

        private static Cursor LoadCursorFromResx(byte[] cursorFile)
        {
            if (cursorFile == null)
                throw new ArgumentNullException("cursorFile can not be null, check if file exists in Resources.resx");

            //Resource Cursors need to be copied to a stream to handle scaling
            using (var memoryStream = new MemoryStream(cursorFile))
            {
                return new Cursor(memoryStream);
            }
        }
    }
}
