/*
 * Tests the checked-list factory and the CheckBoxList helper directly, without a running server:
 * the factory marks which type a mitigation has, and the helper renders that list as disabled
 * boxes.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using Htdb3Mvc.Models;
using Xunit;

namespace Tests
{
    public class ModelTests
    {
        [Fact]
        public void FactoryChecksTheTypeAtTheIdsOneBasedPosition()
        {
            var types = CheckedListFactory.GetMitigationTypeListForMitigation(2);
            Assert.Equal(new[] { "Two" }, types.Where(t => t.Value).Select(t => t.Key.Name));
            Assert.DoesNotContain(true, CheckedListFactory.GetMitigationTypeListForMitigation(-1).Values);
        }

        [Fact]
        public void DisabledCheckBoxListHasDisabledBoxes()
        {
            // A bare request and response give the HtmlHelper a context to render into outside a
            // web request.
            var context = new HttpContextWrapper(new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(null)));
            var html = new HtmlHelper<object>(new ViewContext { HttpContext = context, ViewData = new ViewDataDictionary() }, new ViewPage());
            // The trailing false asks for the disabled form that the asserts below expect.
            string list = html.CheckBoxList("types", "MitigationTypeId", "Name", CheckedListFactory.GetMitigationTypeListForMitigation(1), t => t.MitigationTypeId, t => t.Name, false);
            Assert.Contains("<div class='editor-checkboxlist-disabled'>", list);
            Assert.Equal(3, Regex.Matches(list, "disabled=\"disabled\"").Count);
        }
    }
}
