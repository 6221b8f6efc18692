/*
 * Shows the add-to-cart page with the items from the injected table-list repository, but only when
 * the customer session key is set; otherwise it redirects home.
 */
using System;
using System.Web;
using System.Web.Mvc;
using MvcApplication2.Models;

namespace MvcApplication2.Controllers
{
    public class AddToCartController : Controller
    {
        private ITableListRepository repo;

        public AddToCartController(ITableListRepository o)
        {
            repo = o;
        }
        public ActionResult Add()
        {
            // Customer login sets "emailUser", and its presence is the only check made here.
            object id = Session["emailUser"];
            if (id != null)
            {
                return View(repo.Items());
            }
            return RedirectToAction("Index", "Home");
        }
    }
}
