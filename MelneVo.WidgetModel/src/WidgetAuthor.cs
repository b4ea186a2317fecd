/*
 * Plain data holder for a widget author's name, link and email.
 */
namespace MelneVo.WidgetModel
{
    public class WidgetAuthor
    {
        public string Name { get; set; }

        public string Href { get; set; }

        public string Email { get; set; }
    }
}
