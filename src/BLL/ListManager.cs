using JALNOREL.Common.Models.ViewModels;

namespace BLL
{
    public static class ListManager
    {
        public static ListViewModel GetListById(int id)
        {
            return Db.First<ListViewModel>("SELECT * FROM list WHERE Id=@id", new { id });
        }
    }
}
