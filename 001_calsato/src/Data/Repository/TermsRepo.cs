using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using SQLite;
using calsato.Data.Models;

namespace calsato.Data.Repository
{
    /// <summary>
    /// The terms (disclaimer, EULA) fetched from the web API, cached in the terms table.
    /// </summary>
    public class TermsRepo
    {
        public static string TAG = "calsato.Data.Repository.TermsRepo.";
        private static object locker = new object();
        private readonly SQLiteConnection db;

        public TermsRepo(SQLiteConnection connection)
        {
            db = connection;
        }

        public Task<List<Terms>> GetTermsAsync()
        {
            return Task.FromResult(db.Table<Terms>().ToList());
        }

        /// <summary>
        /// The first row that matches, or null.
        /// </summary>
        public Task<Terms> GetRecordAsync(Expression<Func<Terms, bool>> predicate)
        {
            return Task.FromResult(db.Table<Terms>().Where(predicate).FirstOrDefault());
        }

        public Task AddRecordAsync(Terms terms)
        {
            lock (locker)
            {
                db.Insert(terms);
            }
            return Task.CompletedTask;
        }
    }
}
