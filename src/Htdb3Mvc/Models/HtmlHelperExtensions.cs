/*
 * Renders a CheckedList as HTML checkboxes. The input names follow the indexed Key/Value pattern
 * that MVC's default model binder uses for dictionaries, so a posted form can be bound back into a
 * CheckedList.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Text;
using System.Web.Mvc.Html;
using System.Linq.Expressions;

namespace Htdb3Mvc.Models
{
    public static class HtmlHelperExtensions
    {
        public static string CheckBoxList<T, TModel, TValue, TText>(
       this HtmlHelper<TModel> helper,
       string listName,
       string valueProperty,
       string textProperty,
       CheckedList<T> checkedList,
       Func<T, TValue> value,
       Func<T, TText> text, bool enabled)
        {
            var s = new StringBuilder();
            if (enabled)
                s.AppendLine("<div class='editor-checkboxlist'>");

            else
                s.AppendLine("<div class='editor-checkboxlist-disabled'>");
            // Each item i yields hidden inputs for its key's value and text properties plus a
            // Value checkbox, such as list[0].Key.Name and list[0].Value. Indices run from zero
            // without gaps, which binding requires.
            for (int i = 0; i < checkedList.Count; i++)
            {
                var item = checkedList.Keys.ToList()[i];
                s.AppendLine("<div>");
                s.AppendLine(helper.Hidden(listName + "[" + i + "].Key." + valueProperty, value(item)).ToHtmlString());
                s.AppendLine(helper.Hidden(listName + "[" + i + "].Key." + textProperty, text(item)).ToHtmlString());

                // When disabled, the checkbox gets a disabled attribute, and the wrapper div gets
                // its own CSS class.
                if (enabled)
                    s.AppendLine(helper.CheckBox(listName + "[" + i + "].Value", checkedList[item]).ToHtmlString());
                else
                    s.AppendLine(helper.CheckBox(listName + "[" + i + "].Value", checkedList[item], new { disabled = "disabled" }).ToHtmlString());
                s.AppendLine(text(item).ToString());
                s.AppendLine("</div>");
            }

            s.AppendLine("</div>");
            return s.ToString();
        }
    }
}
