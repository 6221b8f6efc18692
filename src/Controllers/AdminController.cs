/*
 * Serves the admin area. Most actions check the "email" session key that admin login sets and
 * redirect to Home/Index when it is null. Item saves, edits, deletes and gallery reads go through
 * the injected IAddItemsRepository. The search actions query myDatabaseEntities directly, either
 * through the context held by the controller instance or through one created and disposed within
 * the call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MvcApplication2.Models;

namespace MvcApplication2.Controllers
{
    public class AdminController : Controller
    {
        IAddItemsRepository repo;
        /// <summary>
        /// Created with each controller instance and read only by search2.
        /// </summary>
        myDatabaseEntities entities = new myDatabaseEntities();

        public AdminController(IAddItemsRepository re)
        {
            repo = re;
        }

        public ActionResult Index()
        {
            object id = Session["email"];
            if (id != null)
            {
                return View();
            }
            return RedirectToAction("Index", "Home");
        }
        public ActionResult search()
        {
            object id = Session["email"];
            if (id != null)
            {
                return View();
            }
            return RedirectToAction("Index", "Home");
        }
        public ActionResult search2()
        {
            var title = Request["search"];
            // Returns the first item whose Name equals the search text exactly, or null when none
            // matches.
            ViewBag.X = entities.Items.FirstOrDefault(x => x.Name == title);
            // With no match the search form is shown again instead of the result view.
            if(ViewBag.X == null)
            {
                return View("search");
            }
            return View();
        }
        public ActionResult Update1(Item item)
        {
            if (Session["email"] == null)
            {
                return RedirectToAction("Index", "Home");
            }
            // Convert.ToInt32 gives 0 when IID is absent and throws FormatException for
            // non-numeric text.
            var IID = Convert.ToInt32(Request["IID"]);
            repo.update1(item, IID);
            return RedirectToAction("Index", "Admin");
        }
        public ActionResult search3()
        {
            var title = Request["search"];
            myDatabaseEntities db = new myDatabaseEntities();
            // Every item is loaded into memory and the context disposed before filtering, so the
            // loop below works on the detached list.
            var items = db.Items.ToList();
            db.Dispose();

            List<Item> newList = new List<Item>();
            foreach (var x in items)
            {
                // The comparison is exact and case-sensitive: a search for "lamp" does not match
                // an item named "Lamp".
                if (x.Name.Equals(title))
                {
                    newList.Add(x);
                }
            }
            ViewBag.x = newList;
            return View();
        }
        /// <summary>
        /// Returns JSON true if any item's Name equals the search text exactly, else false;
        /// AllowGet lets a GET request receive it.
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
        
        public ActionResult AddItem(Item item)
        {
            if (Session["email"] == null)
            {
                return RedirectToAction("Index", "Home");
            }
            var path = Request["Path"];
            // Each uploaded file must end in one of the four image extensions; on the first that
            // does not, the Add view returns before the item is saved, though files saved earlier
            // in the loop stay on disk.
            for (int i = 0; i < Request.Files.Count; i++)
            {
                
                HttpPostedFileBase f = Request.Files[i];
                string fileName = System.IO.Path.GetFileName(f.FileName);
                // The extension is lowercased first, so "photo.PNG" passes.
                if (!new[] { ".jpg", ".jpeg", ".png", ".gif" }.Contains(System.IO.Path.GetExtension(fileName).ToLower()))
                {
                    return View("Add");
                }
                // Path is overwritten for each file, so uploading a.png then b.jpg leaves Path as
                // "b.jpg".
                item.Path = fileName;
                // GetFileName has already stripped any client directory, so only the bare name is
                // used under ~/Files.
                string path1 = Server.MapPath("~/Files/" + fileName);
                f.SaveAs(path1);
            }
            repo.save(item);
            return View("Add");
        }
        public ActionResult Add()
        {
            object id = Session["email"];
            if (id != null)
            {
                return View();
            }
            return RedirectToAction("Index", "Home");
        }

        public ActionResult Upload()
        {
            object id = Session["email"];
            if (id != null)
            {
                return View();
            }
            return RedirectToAction("Index", "Home");


        }

        public ActionResult Gallary()
        {
            object id = Session["email"];
            if (id != null)
            {
                // The gallery items are passed through ViewBag.X rather than as the view model.
                ViewBag.X = repo.gallary();
                return View();
            }
            return RedirectToAction("Index", "Home");
        }
        public ActionResult EditItem()
        {
            object id = Session["email"];
            if (id != null)
            {
                return View(repo.EditItem());
            }
            return RedirectToAction("Index", "Home");
        }

        public ActionResult DeleteItem1()
        {
            if (Session["email"] == null)
            {
                return RedirectToAction("Index", "Home");
            }
            // As in Update1, a missing id becomes 0.
            int id = Convert.ToInt32(Request["id"]);
            repo.DeleteItem(id);
            return RedirectToAction("index", "Admin");
        }

        public ActionResult DelItem()
        {
            object id = Session["email"];
            if (id != null)
            {
                return View(repo.EditItem());
            }
            return RedirectToAction("Index", "Home");
        }

        public ActionResult Update()
        {
            // int.Parse throws when id is absent or not numeric, unlike Convert.ToInt32 above.
            int id = int.Parse(Request["id"]);
            // The returned row fills the edit form, whose post goes to Update1.
            Item row = repo.update(id);
            ViewBag.X = row;
            return View();
        }

        public ActionResult ViewAllItems()
        {
            object id = Session["email"];
            if (id != null)
            {
                return View(repo.EditItem());
            }
            return RedirectToAction("Index", "Home");
        }
        public ActionResult Logout()
        {
            // Setting the keys to null, rather than removing them, is enough for every null check
            // above to treat the admin as signed out.
            Session.Add("email", null);
            Session.Add("userid", null);
            return RedirectToAction("Admin", "Login");
        }
    }
}
