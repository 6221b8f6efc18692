/*
 * Serves the login pages and two sign-in actions. Each action stores the typed credentials in the
 * session before checking them, nulls the other role's keys, and nulls its own keys again if the
 * check fails, so at most one role stays signed in. A customer's successful login also stores
 * CusId.
 */
using System;
using System.Web;
using System.Web.Mvc;
using MvcApplication2.Models;


namespace MvcApplication2.Controllers
{
    public class LoginController : Controller
    {
        private IUserRepository repo;
        public LoginController(IUserRepository o)
        {
            repo = o;
        }
        public ActionResult Admin()
        {
            return View();
        }
        public ActionResult HomeCustomer()
        {
            // Only customers who have passed UserLogin keep "emailUser" set.
            object id = Session["emailUser"];
            if (id != null)
            {
                return View();
            }
            return RedirectToAction("Index", "Home");
        }
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult UserLogin(Customer user)
        {
            string em = user.email;
            string pas = user.Password;

            // The keys are set before the check; a failed check nulls them again below.
            Session.Add("emailUser", em);
            Session.Add("passwordUser", pas);

            // Nulling the admin keys means a customer login also signs out any admin in the same
            // session.
            Session.Add("email", null);
            Session.Add("userid", null);

            bool check = repo.userLogin(em, pas);
            if (check)
            {
                // The integer that CheckSession returns for the same credentials is kept as CusId.
                int customerId = repo.CheckSession(em, pas);
                Session.Add("CusId", customerId);
                return RedirectToAction("HomeCustomer", "Login");
            }
            Session.Add("emailUser", null);
            Session.Add("passwordUser", null);
            return RedirectToAction("Index", "Login");
            
        }

        public ActionResult AdminLogin(Admin user)
        {
            string em = user.Email;
            string pas = user.Password;

            Session.Add("email", em);
            // The "userid" key receives the password value.
            Session.Add("userid", pas);
            
            Session.Add("emailUser", null);
            Session.Add("passwordUser", null);

            // On success AdminController's "email" checks pass; on failure both admin keys are
            // nulled and the admin login page is shown again.
            bool check = repo.adminLogin(em, pas);
            if (check)
            {
                return RedirectToAction("Index", "Admin");
            }

            Session.Add("email", null);
            Session.Add("userid", null);
            return RedirectToAction("Admin", "Login");
        }
    }
}
