/*
 * One settings menu entry with id, name, image and colors; text and image colors default to black.
 */
using Xamarin.Forms;

namespace BrilaVel.Model
{
    public class SettingItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public Color TextColor { get; set; } = Color.Black;
        public string Image { get; set; }
        public Color ImageColor { get; set; } = Color.Black;
    }
}
