/*
 * Builds anchor and input markup as MvcHtmlString for Razor views, each time wrapping a borderless
 * image or a button around a navigation or form-submit action. Every image helper follows the same
 * steps: a UrlHelper for the current request resolves the image path and, where one is used, the
 * target action; a self-closing img tag is rendered to a string; that string becomes the raw inner
 * HTML of an a tag. ReturnLink has no HtmlHelper parameter, so it is called as a plain static
 * method, not as an extension.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Routing;

namespace JalreRex.PelnoVel.Kategorisierung.Extentions
{
    public static class HtmlHelperExtensions
    {
        /// <summary>
        /// Renders the image inside a link whose href runs script that submits the form named or
        /// identified as form0 in the page, so the page must contain such a form. The routeValues
        /// argument is not read anywhere in the method body.
        /// </summary>
        public static MvcHtmlString ActionSubmitImage(this HtmlHelper html, object routeValues, string imagePath, string alt)
        {
            UrlHelper urlHelper = new UrlHelper(html.ViewContext.RequestContext);
            TagBuilder imgBuilder = new TagBuilder("img");
            // Content turns an app-relative path such as "~/Images/x.png" into a path that
            // includes the application root.
            imgBuilder.MergeAttribute("src", urlHelper.Content(imagePath));
            imgBuilder.MergeAttribute("alt", alt);

            // The inline style removes the border and padding that browsers draw around an image
            // inside a link.
            imgBuilder.MergeAttribute("style", "border-color:White; border-width:0px; border-style:none; padding:0px");

            string innerHtml = imgBuilder.ToString(TagRenderMode.SelfClosing);
            TagBuilder tagBuilder = new TagBuilder("a");
            tagBuilder.MergeAttribute("href", "Javascript:document.forms['form0'].submit();");
            // InnerHtml is set without encoding, which is why the img must already be a finished
            // tag string. Attribute values set through MergeAttribute are encoded when the tag is
            // rendered.
            tagBuilder.InnerHtml = innerHtml;
            return MvcHtmlString.Create(tagBuilder.ToString(TagRenderMode.Normal));
        }

        public static MvcHtmlString ActionImage(this HtmlHelper html, string action, object routeValues, string imagePath, string alt)
        {
            UrlHelper urlHelper = new UrlHelper(html.ViewContext.RequestContext);

            // Build the <img> tag
            TagBuilder imgBuilder = new TagBuilder("img");
            imgBuilder.MergeAttribute("src", urlHelper.Content(imagePath));
            imgBuilder.MergeAttribute("alt", alt);

            imgBuilder.MergeAttribute("style", "border-color:White; border-width:0px; border-style:none; padding:0px");

            string innerHtml = imgBuilder.ToString(TagRenderMode.SelfClosing);

            // Build the <a> tag
            TagBuilder tagBuilder = new TagBuilder("a");
            // Action with no controller argument resolves against the controller of the current
            // route.
            tagBuilder.MergeAttribute("href", urlHelper.Action(action, routeValues));
            tagBuilder.InnerHtml = innerHtml;

            return MvcHtmlString.Create(tagBuilder.ToString(TagRenderMode.Normal));
        }

        public static MvcHtmlString ActionImage(this HtmlHelper html, string action, object routeValues, string imagePath, string alt, object htmlAttributes)
        {
            UrlHelper urlHelper = new UrlHelper(html.ViewContext.RequestContext);

            // Build the <img> tag
            TagBuilder imgBuilder = new TagBuilder("img");
            imgBuilder.MergeAttribute("src", urlHelper.Content(imagePath));
            imgBuilder.MergeAttribute("alt", alt);

            imgBuilder.MergeAttribute("style", "border-color:White; border-width:0px; border-style:none; padding:0px");

            string innerHtml = imgBuilder.ToString(TagRenderMode.SelfClosing);

            // Build the <a> tag
            TagBuilder tagBuilder = new TagBuilder("a");
            tagBuilder.MergeAttribute("href", urlHelper.Action(action, routeValues));

            // RouteValueDictionary copies each property name of the anonymous object unchanged, so
            // a name like data_id stays data_id and is not turned into data-id.
            IDictionary<string, object> htmlAttributeDictionary = new RouteValueDictionary(htmlAttributes);
            // MergeAttributes does not replace attributes already set, so an href passed in
            // htmlAttributes leaves the computed href in place.
            tagBuilder.MergeAttributes(htmlAttributeDictionary);

            tagBuilder.InnerHtml = innerHtml;

            return MvcHtmlString.Create(tagBuilder.ToString(TagRenderMode.Normal));
        }

        public static MvcHtmlString ActionImage(this HtmlHelper html, string action, string controller, object routeValues, string imagePath, string alt, object htmlAttributes)
        {
            UrlHelper urlHelper = new UrlHelper(html.ViewContext.RequestContext);

            // Build the <img> tag
            TagBuilder imgBuilder = new TagBuilder("img");
            imgBuilder.MergeAttribute("src", urlHelper.Content(imagePath));
            imgBuilder.MergeAttribute("alt", alt);

            imgBuilder.MergeAttribute("style", "border-color:White; border-width:0px; border-style:none; padding:0px");

            string innerHtml = imgBuilder.ToString(TagRenderMode.SelfClosing);

            // Build the <a> tag
            TagBuilder tagBuilder = new TagBuilder("a");
            // The target controller is named here, so the link can point outside the current
            // controller.
            tagBuilder.MergeAttribute("href", urlHelper.Action(action, controller, routeValues));

            IDictionary<string, object> htmlAttributeDictionary = new RouteValueDictionary(htmlAttributes);
            tagBuilder.MergeAttributes(htmlAttributeDictionary);

            tagBuilder.InnerHtml = innerHtml;

            return MvcHtmlString.Create(tagBuilder.ToString(TagRenderMode.Normal));
        }

        public static MvcHtmlString ActionInput(this HtmlHelper html, string action, object routeValues, string type, string value)
        {
            UrlHelper urlHelper = new UrlHelper(html.ViewContext.RequestContext);

            // Build the <input> tag
            TagBuilder tagBuilder = new TagBuilder("input");
            tagBuilder.MergeAttribute("type", type);
            // Clicking navigates the browser to the resolved action URL. The button does not post
            // a form.
            tagBuilder.MergeAttribute("onclick", "javascript:location.href='" + urlHelper.Action(action, routeValues) + "'");
            tagBuilder.MergeAttribute("value", value);

            return MvcHtmlString.Create(tagBuilder.ToString(TagRenderMode.Normal));
        }

        public static MvcHtmlString ActionButton(this HtmlHelper html, string action, object routeValues, string type, string value)
        {
            UrlHelper urlHelper = new UrlHelper(html.ViewContext.RequestContext);

            // Build the <input> tag
            TagBuilder tagBuilder = new TagBuilder("input");
            tagBuilder.MergeAttribute("type", type);
            // Produces the same input markup as ActionInput, with type, script navigation and
            // caption.
            tagBuilder.MergeAttribute("onclick", "javascript:location.href='" + urlHelper.Action(action, routeValues) + "'");
            tagBuilder.MergeAttribute("value", value);

            return MvcHtmlString.Create(tagBuilder.ToString(TagRenderMode.Normal));
        }

        public static MvcHtmlString ReturnLink()
        {
                // Build the <a> tag
                TagBuilder tagBuilder = new TagBuilder("a");
                tagBuilder.MergeAttribute("href", "Javascript:history.back();");
                // SetInnerText HTML-encodes the label, so the umlaut is safely emitted as text.
                tagBuilder.SetInnerText("Zurück");

                return MvcHtmlString.Create(tagBuilder.ToString(TagRenderMode.Normal));
        }
    }
}
