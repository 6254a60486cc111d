/*
 * Rewrites property-grid descriptors so that their categories carry translated names and a sort
 * position, and turns GDI bitmaps into sized WPF images. TranslateAndSortCategories walks the
 * category pairs in list order. It builds a replacement descriptor for each matching property and
 * writes all replacements back into the same dictionary only after scanning ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using jaltaRen.Framework.Common;

namespace Elderix.Routing.Workflow.Presentation.Utils
{
    class ActivityDesignerHelper
    {
        public static void TranslateAndSortCategories(IDictionary properties, List<KeyValuePair<string, string>> categoriesToTranslateAndSort)
        {
            int categorySort = 0;
            List<GlobalizedPropertyDescriptor> newPropertyDec = new List<GlobalizedPropertyDescriptor>();
            // Each pair maps a current category name (Key) to its display text (Value). Its
            // position in the list becomes CategoryOrder, so the first pair gives 0, the second 1,
            // and so on.
            foreach (KeyValuePair<string, string> categoryToTransLate in categoriesToTranslateAndSort)
            {
                foreach (var key in properties.Keys)
                {
                    var propertyDescriptor = properties[key] as PropertyDescriptor;
                    if (propertyDescriptor != null)
                    {
                        var gPropertyDescriptor = propertyDescriptor.Attributes[typeof(GlobalizedPropertyAttribute)] as GlobalizedPropertyAttribute;
                        // Only properties that carry GlobalizedPropertyAttribute and sit in the
                        // pair's category are rebuilt; all others are left untouched.
                        if (gPropertyDescriptor != null && propertyDescriptor.Category == categoryToTransLate.Key)
                        {
                            //remove the current category
                            Attribute[] attributes = new Attribute[propertyDescriptor.Attributes.Count];
                            int atrrLength = 0;
                            // The order is set on the attribute instance itself, and the copy loop
                            // below carries that same instance into the new attribute array.
                            gPropertyDescriptor.CategoryOrder = categorySort;
                            for (int i = 0; i < propertyDescriptor.Attributes.Count; i++)
                            {
                                Attribute attr = propertyDescriptor.Attributes[i];
                                if (!(attr is CategoryAttribute))
                                {
                                    attributes[atrrLength] = attr;
                                    atrrLength++;
                                }
                            }
                            //Add a new category name as an attribute
                            Array.Resize(ref attributes, atrrLength + 1);
                            attributes[atrrLength] = new CategoryAttribute(categoryToTransLate.Value);

                            //create a new prop. descriptor with a new translated value as an attribute
                            var prop = new GlobalizedPropertyDescriptor(TypeDescriptor.CreateProperty(propertyDescriptor.ComponentType, propertyDescriptor.Name, propertyDescriptor.PropertyType, attributes));

                            newPropertyDec.Add(prop);
                        }
                    }
                }
                categorySort++;
            }
            //Replace propertyDescriptors with the new translated descriptors
            foreach (var desctiptor in newPropertyDec)
            {
                // Writing back only after both loops have finished keeps the dictionary from
                // changing while its Keys are being enumerated. Each descriptor is stored under
                // its property name.
                properties[desctiptor.Name] = desctiptor;
            }
        }

        public static System.Windows.Controls.Image LoadIconFromBitmap(Bitmap aResourceImage, double aHeight = 16, double aWidth = 16)
        {
            // GetHbitmap creates a GDI handle, and the finally block frees it with DeleteObject
            // whether the conversion returns or throws.
            IntPtr hBitmap = aResourceImage.GetHbitmap();
            try
            {
                return new System.Windows.Controls.Image()
                {
                    Source = Imaging.CreateBitmapSourceFromHBitmap(
                       hBitmap,
                       IntPtr.Zero, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions()),
                    Height = aHeight,
                    Width = aWidth
                };
            }
            finally
            {
                DeleteObject(hBitmap);
            }
        }

        [DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);
    }
}
