// Stand-in for the Nop platform's own pages that the plug-in leans on: home, sign-in, access denied, queued e-mails and schedule tasks.
using Microsoft.AspNetCore.Mvc;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.ScheduleTasks;
using Nop.Data;

namespace Nop.Host.Controllers;

/// <summary>
/// The public home page and the sign-in stand-in: one picks a customer by e-mail, kept in a
/// cookie; there is no password check.
/// </summary>
public class HomeController : Controller
{
    private readonly IRepository<Customer> _customerRepository;

    public HomeController(IRepository<Customer> customerRepository)
    {
        _customerRepository = customerRepository;
    }

    public IActionResult Index()
    {
        return View("~/Views/Host/Index.cshtml");
    }

    public IActionResult SignIn()
    {
        var emails = _customerRepository.Table.Where(c => c.Active && !c.Deleted && c.Email != null).OrderBy(c => c.Id).Select(c => c.Email).ToList();
        return View("~/Views/Host/SignIn.cshtml", emails);
    }

    [HttpPost]
    public IActionResult SignIn(string email, string returnUrl)
    {
        var customer = _customerRepository.Table.FirstOrDefault(c => c.Email == email && c.Active && !c.Deleted);
        if (customer == null)
            return RedirectToAction(nameof(SignIn));

        Response.Cookies.Append(WorkContext.CustomerCookieName, customer.CustomerGuid.ToString(), new CookieOptions { HttpOnly = true, IsEssential = true });
        return LocalRedirect(string.IsNullOrEmpty(returnUrl) ? "/Admin" : returnUrl);
    }

    public IActionResult SignOut()
    {
        Response.Cookies.Delete(WorkContext.CustomerCookieName);
        return RedirectToAction(nameof(Index));
    }
}

[Area("Admin")]
public class AdminHomeController : Controller
{
    [Route("Admin")]
    public IActionResult Index()
    {
        return View("~/Views/Host/AdminHome.cshtml");
    }
}

[Area("Admin")]
public class SecurityController : Controller
{
    public IActionResult AccessDenied(string pageUrl)
    {
        return View("~/Views/Host/AccessDenied.cshtml", pageUrl);
    }
}

[Area("Admin")]
public class QueuedEmailController : Controller
{
    private readonly IRepository<QueuedEmail> _queuedEmailRepository;

    public QueuedEmailController(IRepository<QueuedEmail> queuedEmailRepository)
    {
        _queuedEmailRepository = queuedEmailRepository;
    }

    /// <summary>
    /// Every queued e-mail is listed, newest first, with no permission check; nopCommerce's admin
    /// controller requires the message-queue permission and otherwise shows access denied.
    /// </summary>
    public IActionResult List()
    {
        return View("~/Views/Host/QueuedEmails.cshtml", _queuedEmailRepository.Table.OrderByDescending(e => e.Id).ToList());
    }
}

[Area("Admin")]
public class ScheduleTaskController : Controller
{
    private readonly IRepository<ScheduleTask> _scheduleTaskRepository;

    public ScheduleTaskController(IRepository<ScheduleTask> scheduleTaskRepository)
    {
        _scheduleTaskRepository = scheduleTaskRepository;
    }

    public IActionResult List()
    {
        return View("~/Views/Host/ScheduleTasks.cshtml", _scheduleTaskRepository.Table.OrderBy(t => t.Id).ToList());
    }

    /// <summary>Runs one task now.</summary>
    [HttpPost]
    public async Task<IActionResult> RunNow(int id)
    {
        // The task runs at once with no permission check, unlike nopCommerce, which requires the
        // schedule-task permission; an unknown id gives 404 here.
        var task = await _scheduleTaskRepository.GetByIdAsync(id);
        if (task == null)
            return NotFound();

        await ScheduleTaskRunner.RunAsync(HttpContext.RequestServices, task);
        return RedirectToAction(nameof(List));
    }
}
