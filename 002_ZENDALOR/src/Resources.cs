/*
 * Loads and shares the program's images, one private display font and a set of colors through
 * static members that are filled once, when each class is first touched. The outer class's static
 * constructor scans the Images folder beside the executable for PNG files. It stores each image
 * with a grayscale twin from MakeGrayscale3, in both a sorted lookup table and a WinForms image
 * list, and then takes three checkbox images from the table. Fonts loads one TrueType file from
 * the Fonts folder, and Colors holds default colors that any caller may replace. ImageToIcon and
 * MakeBorder are standalone helpers that return new images.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Diagnostics;
using System.Drawing.Imaging;

#endregion

namespace ZENDALOR
{
    /// <summary>
    /// Because the static constructor catches its own errors, a failed load leaves these image
    /// members null or partly filled instead of throwing.
    /// </summary>
    public static class Resources
    {
        private static ImageList _imageList;
        private static Image _cbUnchecked;
        private static Image _cbChecked;
        private static Image _cbMiddle;
        /// <summary>
        /// Keys are the file name without extension, with '-' turned into '_', plus ".png": a file
        /// "Check-On.png" is stored as "Check_On.png" and "gray_Check_On.png".
        /// </summary>
        private static SortedList<string, Image> _allImages;

        static Resources()
        {
            try
            {
                _imageList = new ImageList();
                _allImages = new SortedList<string, Image>();

                // This 16x16 transparent placeholder goes into the image list only, at index 0, so
                // "empty.png" is not a key of AllImages.
                Image img = new Bitmap(16, 16);
                Graphics.FromImage(img).Clear(Color.Transparent);

                _imageList.Images.Add("empty.png", img);

                Image img2;

                // If the Images folder is missing, GetFiles throws and the outer catch ends
                // loading with only the placeholder listed and all three checkbox images null.
                String dir = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Images");

                String[] imgs = Directory.GetFiles(dir, "*.png", SearchOption.AllDirectories);

                foreach (String file in imgs)
                {
                    // A file that can't be read as an image is skipped silently, and the loop goes
                    // on with the rest.
                    try
                    {
                        String name = Path.GetFileNameWithoutExtension(file).Replace('-', '_');

                        img = Image.FromFile(file);

                        img2 = MakeGrayscale3(img);

                        String name2 = name + ".png";

                        // When files in different subfolders share a name, only the first one that
                        // GetFiles returns is kept, and the grayscale copy made for a later one is
                        // dropped.
                        if (!_allImages.ContainsKey(name2))
                        {
                            _allImages.Add(name2, img);
                            _allImages.Add("gray_" + name2, img2);

                            _imageList.Images.Add(name2, img);
                            _imageList.Images.Add("gray_" + name2, img2);
                        }
                    }
                    catch { }
                }

                // The indexer throws if a key is absent, and the outer catch then leaves this
                // field and any later checkbox field null.
                _cbUnchecked = AllImages["CheckBoxUnchecked.png"];
                _cbChecked = AllImages["CheckBoxChecked.png"];
                _cbMiddle = AllImages["CheckBoxMiddle.png"];
            }
            catch (Exception ex)
            {
                // The error is only written to the console and is not rethrown.
                Console.WriteLine(ex.Message);
            }
        }

        public static Image CBUnchecked
        {
            get { return _cbUnchecked; }
        }


        public static Image CBChecked
        {
            get { return _cbChecked; }
        }


        public static Image CBMiddle
        {
            get { return _cbMiddle; }
        }

        public static ImageList ImageList
        {
            get { return _imageList; }
        }
        public static SortedList<string, Image> AllImages
        {
            get { return _allImages; }
        }

        /// <summary>
        /// Copies the image into a new Bitmap and wraps that bitmap's icon handle as an Icon.
        /// </summary>
        public static System.Drawing.Icon ImageToIcon(Image image)
        {
            return Icon.FromHandle(new Bitmap(image).GetHicon());
        }

        /// <summary>
        /// The matrix sets output red, green and blue each to 0.3R + 0.59G + 0.11B and passes alpha
        /// through: opaque red (255,0,0) becomes a gray of about 76 in each channel, and white
        /// stays white because the weights sum to 1.
        /// </summary>
        public static Bitmap MakeGrayscale3(Image original)
        {


            //create a blank bitmap the same size as original

            Bitmap newBitmap = new Bitmap(original.Width, original.Height);



            //get a graphics object from the new image

            Graphics g = Graphics.FromImage(newBitmap);





            //create the grayscale ColorMatrix

            ColorMatrix colorMatrix = new ColorMatrix(

               new float[][] 

                  {

                     new float[] {.3f, .3f, .3f, 0, 0},

                     new float[] {.59f, .59f, .59f, 0, 0},

                     new float[] {.11f, .11f, .11f, 0, 0},

                     new float[] {0, 0, 0, 1, 0},

                     new float[] {0, 0, 0, 0, 1}

                  });



            //create some image attributes

            ImageAttributes attributes = new ImageAttributes();





            //set the color matrix attribute

            attributes.SetColorMatrix(colorMatrix);





            //draw the original image on the new image

            //using the grayscale color matrix

            g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),

               0, 0, original.Width, original.Height, GraphicsUnit.Pixel, attributes);


            //dispose the Graphics object

            g.Dispose();

            // The original image is left unchanged; the result is a new bitmap of the same size.
            return newBitmap;

        }

        /// <summary>
        /// Returns a same-size copy framed by a one-pixel black line on its outermost pixels.
        /// </summary>
        public static Bitmap MakeBorder(Image original)
        {
            //create a blank bitmap the same size as original

            Bitmap newBitmap = new Bitmap(original.Width, original.Height);

            //get a graphics object from the new image

            Graphics g = Graphics.FromImage(newBitmap);

            //draw the original image on the new image

            g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height),0, 0, original.Width, original.Height, GraphicsUnit.Pixel);

            // Width-1 and Height-1 are needed because a one-pixel pen draws through both end
            // coordinates: for a 16x16 image the frame runs from 0 to 15, while 16 would put the
            // right and bottom edges outside the bitmap.
            g.DrawRectangle(Pens.Black, 0, 0, newBitmap.Width - 1, newBitmap.Height - 1);

            //dispose the Graphics object

            g.Dispose();

            return newBitmap;
        }

        public static class Fonts
        {
            private static Font _quartz;
            private static PrivateFontCollection _fontCollection;

            /// <summary>
            /// Unlike the outer class, nothing is caught here, so a missing quartz.ttf makes every
            /// access to Fonts throw a TypeInitializationException.
            /// </summary>
            static Fonts()
            {
                _fontCollection = new PrivateFontCollection();
                String path = Path.Combine(GetStartupPath(), "Fonts");
                _fontCollection.AddFontFile(Path.Combine(path, "quartz.ttf"));
                // Takes the first family in the collection, from the one file added, at size 28 in
                // points, the default unit of this Font constructor.
                _quartz = new Font(_fontCollection.Families[0], 28);
            }

            /// <summary>
            /// The program's own folder: under Mono the process's main module is the mono runtime
            /// itself, so the application domain's base folder is used.
            /// </summary>
            public static String GetStartupPath()
            {
                // Only the trailing separator is removed, so a base folder of /opt/app/ is
                // returned as /opt/app.
                return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            }

            public static Font Quartz
            {
                get { return _quartz; }
            }
        }

        /// <summary>
        /// The static constructor sets defaults once, and because the fields are static, each
        /// setter changes the color for every later reader in the program.
        /// </summary>
        public static class Colors
        {
            private static Color _controlValidationErrorBackColor;
            private static Color _controlValidationErrorForeColor;
            private static Color _sectorGreenLoadColor;
            private static Color _sectorYellowLoadColor;
            private static Color _sectorOrangeLoadColor;
            private static Color _sectorRedLoadColor;
            private static Color _selectedMapObjectColor;

            static Colors()
            {
                // FromArgb with three arguments gives fully opaque colors from red, green and blue
                // values of 0 to 255.
                _controlValidationErrorBackColor = Color.FromArgb(255, 127, 127);
                _controlValidationErrorForeColor = Color.FromArgb(7, 40, 251);
                _sectorGreenLoadColor = Color.FromArgb(2, 183, 129);
                _sectorYellowLoadColor = Color.FromArgb(236, 236, 115);
                _sectorOrangeLoadColor = Color.FromArgb(254, 191, 129);
                _sectorRedLoadColor = Color.FromArgb(255, 74, 74);
                _selectedMapObjectColor = Color.FromArgb(220, 40, 30);
            }


            public static Color ControlValidationErrorBackColor
            {
                get { return _controlValidationErrorBackColor; }
                set { _controlValidationErrorBackColor = value; }
            }

            public static Color ControlValidationErrorForeColor
            {
                get { return _controlValidationErrorForeColor; }
                set { _controlValidationErrorForeColor = value; }
            }

            public static Color SectorGreenLoadColor
            {
                get { return _sectorGreenLoadColor; }
                set { _sectorGreenLoadColor = value; }
            }

            public static Color SectorYellowLoadColor
            {
                get { return _sectorYellowLoadColor; }
                set { _sectorYellowLoadColor = value; }
            }

            public static Color SectorOrangeLoadColor
            {
                get { return _sectorOrangeLoadColor; }
                set { _sectorOrangeLoadColor = value; }
            }

            public static Color SectorRedLoadColor
            {
                get { return _sectorRedLoadColor; }
                set { _sectorRedLoadColor = value; }
            }

            public static Color SelectedMapObjectColor
            {
                get { return _selectedMapObjectColor; }
                set { _selectedMapObjectColor = value; }
            }
        }
    }
}
