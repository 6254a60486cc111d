/*
 * Declares callbacks that read a row's aspect, group key or image index, and that turn keys or
 * values into display text.
 */
using System.Web;
#region Using
#endregion

namespace jaltaRen.Windows.Forms.Controls.GroupByListView
{
    public delegate object AspectGetterDelegate(object rowObject);

    public delegate object GroupKeyGetterDelegate(object rowObject);

    public delegate string GroupKeyToTitleConverterDelegate(object groupKey);

    public delegate string AspectToStringConverterDelegate(object value);

    public delegate int ImageGetterDelegate(object rowObject);
}
