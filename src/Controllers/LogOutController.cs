/*
 * Signs a customer out: calls the repository's logout, nulls the customer's session keys, then
 * redirects to the login page.
 */
using System.Web;
using System.Web.Mvc;
using MvcApplication2.Models;


namespace MvcApplication2.Controllers
{
    public class LogOutController : Controller
    {
        IUserRepository repo;
        public LogOutController(IUserRepository o)
        {
            repo = o;
        }
        public ActionResult Logout()
        {
            repo.logout();
            Session.Add("emailUser", null);
            Session.Add("passwordUser", null);
            return RedirectToAction("Index", "Login");
        }

    }
}
