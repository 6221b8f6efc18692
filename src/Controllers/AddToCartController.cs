using System;
using System.Web;
using System.Web.Mvc;
using MvcApplication2.Models;

namespace MvcApplication2.Controllers
{
    public class AddToCartController : Controller
    {
        private ITableListRepository obj;

        public AddToCartController(ITableListRepository o)
        {
            obj = o;
        }
        public ActionResult Add()
        {
            object id = Session["emailUser"];
            if (id != null)
            {
                return View(obj.Items());
            }
            return RedirectToAction("Index", "Home");
        }
    }
}
