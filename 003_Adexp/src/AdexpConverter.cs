/*
 * Wraps a native ADEXP conversion library and picks the Linux shared object or the Windows DLL at
 * run time from RunSettings.Linux. Init loads the ini config and sets a flag; Cleanup checks that
 * flag before releasing native state. TextToXML calls Init itself when the flag is unset, sends
 * the message as UTF-8 bytes and reads the returned NUL-terminated buffer back into a string.
 * Failures print a console message instead of throwing, and a failed conversion returns an empty
 * string.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using BaseCommonLibrary;

namespace Adexp
{
   public static class AdexpConverter
   {
       /// <summary>
       /// Set only when the native init returns 0, so a failed Init leaves it false and the next
       /// TextToXML tries to initialise again.
       /// </summary>
       private static bool _initialized;
       
       /// <summary>
       /// Relative path with backslash separators, which Init swaps for the platform separator
       /// before passing it on.
       /// </summary>
       const string _configName = "adexp\\adexp.ini";
       const string _libraryName = "adexp/libadexpV2.so.1.0.2";

       const string _libraryNameWin = "adexp\\adexpV21.dll";

       /// <summary>
       /// Each entry point is declared twice, once per library, because DllImport needs a constant
       /// library name; the Linux or Win variant is chosen at each call.
       /// </summary>
       [DllImport(_libraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "init_adexp")]
       private static extern int InitAdexp([MarshalAs(UnmanagedType.LPArray)] byte[] path_to_ini, int length);
       [DllImport(_libraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "convert_from_adexp")]
       private static extern unsafe byte* ConvertFromAdexp(
           [MarshalAs(UnmanagedType.LPArray)] byte[] adexp_text, int lenght, ref int outLength);
       [DllImport(_libraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "clear_adexp")]
       private static extern void ClearAdexp();
       [DllImport(_libraryName, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_codec_adexp")]
       private static extern int SetAdexpCodec([MarshalAs(UnmanagedType.LPArray)] byte[] codec_name, int length);

       [DllImport(_libraryNameWin, CallingConvention = CallingConvention.Cdecl, EntryPoint = "init_adexp")]
       private static extern int InitAdexpWin([MarshalAs(UnmanagedType.LPArray)] byte[] path_to_ini, int length);
       [DllImport(_libraryNameWin, CallingConvention = CallingConvention.Cdecl, EntryPoint = "convert_from_adexp")]
       private static extern unsafe byte* ConvertFromAdexpWin(
           [MarshalAs(UnmanagedType.LPArray)] byte[] adexp_text, int lenght, ref int outLength);
       [DllImport(_libraryNameWin, CallingConvention = CallingConvention.Cdecl, EntryPoint = "clear_adexp")]
       private static extern void ClearAdexpWin();
       [DllImport(_libraryNameWin, CallingConvention = CallingConvention.Cdecl, EntryPoint = "set_codec_adexp")]
       private static extern int SetAdexpCodecWin([MarshalAs(UnmanagedType.LPArray)] byte[] codec_name, int length);

       /// <summary>
       /// Статическая функция инициализации библиотеки ADEXP
       /// </summary>
       public static void Init()
       {
           string conf = _configName.Replace('\\',Path.DirectorySeparatorChar);
           int rc;
           if (RunSettings.Linux)
           {
               // The length passed is the character count of the config name, which matches its
               // UTF-8 byte count while the path stays ASCII.
               rc = InitAdexp(Encoding.UTF8.GetBytes(conf), _configName.Length);
               if (rc != 0)
               {
                   Console.WriteLine("Ошибка инициализации ADEXP");
               }
               else
               {
                   _initialized = true;
               }

               // Runs whether or not init succeeded, and only on Linux; the Windows branch sets no
               // codec.
               SetAdexpCodec(Encoding.UTF8.GetBytes("UTF8"), 4);
           }
           else
           {
               int rcw = InitAdexpWin(Encoding.UTF8.GetBytes(conf), _configName.Length);
               if (rcw != 0)
               {
                   Console.WriteLine("Ошибка инициализации ADEXP");
                   return;
               }

               _initialized = true;
           }
       }

       public static void Cleanup()
       {
           // Skips native cleanup when Init never succeeded.
           if (_initialized)
           {
               if (RunSettings.Linux)
               {
                   ClearAdexp();
               }
               else
               {
                   ClearAdexpWin();
               }
           }
       }

       /// <summary>
       /// Статическая функция для преобразования сообщения ADEXP в текстовый формат XML
       /// </summary>
       /// <param name="text">Строка сообщения</param>
       /// <returns>Строка в формате XML</returns>
       public static unsafe string TextToXML(string text)
       {
           if (!_initialized)
           {
               Init();
           }

           byte[] outMessageBytes = new byte[10];
           int outLenght = 0;
           // The length sent is in UTF-8 bytes, not characters: "ÄB" is 2 characters but 3 bytes.
           byte* outPointer = RunSettings.Linux ? ConvertFromAdexp(Encoding.UTF8.GetBytes(text), Encoding.UTF8.GetByteCount(text), ref outLenght) : ConvertFromAdexpWin(Encoding.UTF8.GetBytes(text), Encoding.UTF8.GetByteCount(text), ref outLenght);
           int outLenghtReal = 0;
           // The length reported by the library is overwritten below, and the result is read as
           // NUL-terminated, so for a buffer "<a/>\0" this loop stops at 4.
           while (outPointer != null && outPointer[outLenghtReal]!=0)
           {
               outLenghtReal++;
           }

           outLenght = outLenghtReal;
           if (outPointer == null)
           {
               outLenght = 0;
           }
           // A null pointer and an empty result both count as failure.
           if (outLenght == 0 || outPointer == null)
           {
               Console.WriteLine("Ошибка преобразования ADEXP");
               return string.Empty;
           }
           // Holds exactly the bytes before the terminator, so the decoded string has no trailing
           // NUL.
           outMessageBytes = new byte[outLenght];
           for (int i = 0; i < outLenght; i++)
           {
               outMessageBytes[i] = outPointer[i];
               if (outPointer[i]==0x00)
               {
                   break;
               }
           }

           return Encoding.UTF8.GetString(outMessageBytes);
       }
   }
}
