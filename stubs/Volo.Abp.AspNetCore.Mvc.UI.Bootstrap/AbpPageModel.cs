// Stand-in for AbpPageModel of the ABP package Volo.Abp.AspNetCore.Mvc.UI, with the validation of
// Volo.Abp.AspNetCore.Mvc: a POST whose model state is invalid answers 400 with the messages.
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

public abstract class AbpPageModel : PageModel
{
    public IObjectMapper ObjectMapper => HttpContext.RequestServices.GetRequiredService<IObjectMapper>();

    protected NoContentResult NoContent()
    {
        return new NoContentResult();
    }

    public override void OnPageHandlerExecuting(PageHandlerExecutingContext context)
    {
        if (HttpMethods.IsPost(Request.Method) && !ModelState.IsValid)
        {
            var messages = ModelState.Values.SelectMany(entry => entry.Errors).Select(error => error.ErrorMessage);
            context.Result = BadRequest(string.Join("\n", messages));
        }
    }
}
