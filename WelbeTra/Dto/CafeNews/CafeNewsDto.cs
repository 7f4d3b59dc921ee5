/*
 * Carries a news item's title, image and short text with its author's id and name and the time it
 * was added.
 */
using System;

namespace WelbeTra.Dto.CafeNews
{
    public class CafeNewsDto
    {
        public string Title { get; set; }
        public string Image { get; set; }
        public string ShortContent { get; set; }
        public int Id { get; set; }
        public int UserId { get; set; }
        public string LName { get; set; }
        public string FName { get; set; }
        public DateTime AddTime { get; set; }
    }
}
