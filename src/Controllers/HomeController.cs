/*
 * Serves public pages: index, gallery, search and videos. The search actions load every item,
 * match names exactly and case-sensitively, and return either a filtered list or a JSON flag.
 * Upload accepts image files only from a customer whose "emailUser" session key is set and writes
 * them under ~/Files without creating an item record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MvcApplication2.Models;

namespace MvcApplication2.Controllers
{
    public class HomeController : Controller
    {
        IUserRepository repo;

        public HomeController(IUserRepository o)
        {
            repo = o;
        }
        public ActionResult Index()
        {
            return View();
        }
        /// <summary>
        /// No session check here, so anyone can view the gallery.
        /// </summary>
        public ActionResult Gallary()
        {
            ViewBag.X = repo.gallary();
            return View();
        }
        public ActionResult search()
        {
            return View();
        }

        public ActionResult videos()
        {
            return View();
        }
        public ActionResult search3()
        {
            var value = Request["search"];
            myDatabaseEntities db = new myDatabaseEntities();
            var items = db.Items.ToList();
            db.Dispose();

            List<Item> newList = new List<Item>();
            foreach (var x in items)
            {
                // Case-sensitive exact match, so "Lamp" and "lamp" are different items.
                if (x.Name.Equals(value))
                {
                    newList.Add(x);
                }
            }
            ViewBag.x = newList;
            return View();
           
           
        }
        /// <summary>
        /// Answers true as soon as one item's Name equals the search text, false after checking
        /// them all.
        /// </summary>
        public JsonResult CheckUserName()
        {
            myDatabaseEntities db = new myDatabaseEntities();
            var items = db.Items.ToList();
            db.Dispose();
            string value = Request["search"];
            foreach (Item x in items)
            {
                if (x.Name.Equals(value))
                {
                    return Json(true, JsonRequestBehavior.AllowGet);
                }
            }
            return Json(false, JsonRequestBehavior.AllowGet);
        }
        public ActionResult Upload()
        {
            object id = Session["emailUser"];
            if (id != null)
            {
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    HttpPostedFileBase f = Request.Files[i];
                    // Unlike AdminController.AddItem, a file with another extension is skipped and
                    // the loop goes on with the rest.
                    if (!new[] { ".jpg", ".jpeg", ".png", ".gif" }.Contains(System.IO.Path.GetExtension(f.FileName).ToLower()))
                    {
                        continue;
                    }
                    // Only the bare file name is kept, so a file with the same name lands on the
                    // same path.
                    string path = Server.MapPath("~/Files/" + System.IO.Path.GetFileName(f.FileName));
                    f.SaveAs(path);
                }

                return View();
            }
            return RedirectToAction("Index", "Home");
        }

    }
}
