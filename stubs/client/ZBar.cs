// Stand-in for the ZBar barcode library's .NET binding: the members LoginMainForm.ZbarScanBarCode uses, decoding with ZXing.Net.
using System;
using System.Collections.Generic;
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace ZBar
{
    public enum SymbolType
    {
        QRCODE = 64
    }

    public enum Config
    {
        Enable = 0
    }

    public class Symbol
    {
        public SymbolType Type { get; internal set; }
        public string Data { get; internal set; }

        public override string ToString()
        {
            return Type + ":" + Data;
        }
    }

    public class ImageScanner : IDisposable
    {
        private readonly List<BarcodeFormat> m_formats = new List<BarcodeFormat>();

        /// <summary>
        /// Turns a symbology on (value non-zero) or off for the next scans.
        /// </summary>
        public void SetConfiguration(SymbolType symbology, Config config, int value)
        {
            if (symbology != SymbolType.QRCODE || config != Config.Enable)
            {
                return;
            }
            m_formats.Remove(BarcodeFormat.QR_CODE);
            if (value != 0)
            {
                m_formats.Add(BarcodeFormat.QR_CODE);
            }
        }

        /// <summary>
        /// Every enabled symbol found in the image.
        /// </summary>
        public List<Symbol> Scan(Image image)
        {
            List<Symbol> symbols = new List<Symbol>();
            if (image == null || m_formats.Count == 0)
            {
                return symbols;
            }
            BarcodeReader reader = new BarcodeReader();
            reader.Options = new DecodingOptions { PossibleFormats = m_formats, TryHarder = true };
            using (Bitmap bitmap = new Bitmap(image))
            {
                Result[] results = reader.DecodeMultiple(bitmap);
                if (results != null)
                {
                    foreach (Result result in results)
                    {
                        symbols.Add(new Symbol { Type = SymbolType.QRCODE, Data = result.Text });
                    }
                }
            }
            return symbols;
        }

        public void Dispose()
        {
        }
    }
}
