/*
 * Maps each EnumEncoding member to the matching built-in .NET Encoding through a single switch.
 */
using System.Text;

namespace JaltaVik.SerialManager
{
    public static class EnumWrapper
    {
        /// <summary>
        /// 文本编码转换
        /// </summary>
        /// <param name="encoding"></param>
        /// <returns></returns>
        public static Encoding ToEncoding(EnumEncoding encoding)
        {
            // Stays null for any enum value that has no case below, so callers get null rather
            // than an exception.
            Encoding deflatEncoding = null;

            switch (encoding)
            {
                case EnumEncoding.ANSI:
                    {
                        // ANSI maps to Encoding.Default, whose code page depends on the runtime
                        // and system settings, so the same bytes can decode differently on
                        // different machines.
                        deflatEncoding = Encoding.Default;
                        break;
                    }
                case EnumEncoding.ASCII:
                    {
                        deflatEncoding = Encoding.ASCII;
                        break;
                    }
                case EnumEncoding.Unicode:
                    {
                        deflatEncoding = Encoding.Unicode;
                        break;
                    }
                case EnumEncoding.UTF32:
                    {
                        deflatEncoding = Encoding.UTF32;
                        break;
                    }
                case EnumEncoding.UTF7:
                    {
                        deflatEncoding = Encoding.UTF7;
                        break;
                    }
                case EnumEncoding.UTF8:
                    {
                        deflatEncoding = Encoding.UTF8;
                        break;
                    }
            }

            return deflatEncoding;
        }
    }
}
