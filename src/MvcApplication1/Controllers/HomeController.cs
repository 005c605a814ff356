/*
 * Serves the home page. GET builds three sample mitigations, and POST echoes back the list bound
 * from the submitted form. Both actions hand the list to the view through
 * ViewData["PageGridModel"].
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Htdb3Mvc.Models;

namespace MvcApplication1.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            ViewBag.Message = "Welcome to ASP.NET MVC!";
            ViewData["PageGridModel"] = GetMitigationsGrid();
            return View();
        }

        [HttpPost]
        public ActionResult Index(IList<MitigationViewModel> mitigations)
        {
            ViewBag.Message = "Welcome to ASP.NET MVC!";
            ViewData["PageGridModel"] = mitigations;
            return View();
        }

        public ActionResult About()
        {
            return View();
        }

        private IEnumerable<MitigationViewModel> GetMitigationsGrid()
        {
            IList<MitigationViewModel> mitigations = new List<MitigationViewModel>();

            // Ids 1 to 3 each check the matching mitigation type, since the factory checks the
            // type whose id plus one equals the mitigation id.
            mitigations.Add(new MitigationViewModel(1, "Mitigation one."));
            mitigations.Add(new MitigationViewModel(2, "Mitigation two."));
            mitigations.Add(new MitigationViewModel(3, "Mitigation three."));

            return mitigations;
        }
    }
}
