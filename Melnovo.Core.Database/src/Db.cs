/*
 * Declares the abstract contract for one database: its identity and flags, extract and session
 * queries, session switching, and listings of elements changed between sessions, with several
 * operations returning a PdmsMessage. Only equality is implemented here. The == and != operators
 * handle null references and otherwise defer to the derived type's Equals.
 */
namespace Melnovo.Core.Database
{
    using Melnovo.Core.Utilities.Messaging;
    using System;

    public abstract class Db
    {
        public abstract DbElement DbItem { get; }

        public abstract string Name { get; }

        public abstract int Number { get; }

        public abstract int ExtractNumber { get; }

        public abstract DbType Type { get; }

        public abstract bool IsExtract { get; }

        public abstract bool IsWorking { get; }

        public abstract bool IsVariant { get; }

        public abstract bool IsPrimary { get; }

        public abstract PdmsMessage ExtractBase(out int extbase, out int sessbase);

        public abstract PdmsMessage Flush(string inputString);

        public abstract PdmsMessage Issue(string inputString);

        public abstract PdmsMessage Drop(string inputString);

        public abstract PdmsMessage Release();

        public abstract PdmsMessage ExtractRelease();

        public abstract bool IsReadOnly { get; }

        public abstract DbElement World { get; }

        public abstract DbElement FindElement(string Name, DbAttribute attributeName);

        public abstract bool ElementExists(string name, DbAttribute attributeName);

        public abstract DbSession SessionBeforeDate(DateTime date);

        public abstract DbSession Session(int sessionNumber);

        public abstract DbSession Session(int extractNumber, int sessionNumber);

        public abstract DbSession CurrentSession { get; }

        public abstract bool HasChangedThisSession { get; }

        public abstract DbSession LatestSessionOnDb { get; }

        public abstract bool SwitchToOldSession(int extractNumber, int sessionNumber, bool bSuppressCacheClear);

        public abstract bool SwitchToOldSession(DbSession oldSession);

        public abstract bool SwitchBackSession(bool bSuppressCacheClear);

        public abstract bool SwitchToLatestSession(bool bSuppressCacheClear);

        public abstract bool IsSwitched();

        /// <summary>
        /// The Since variants compare against one earlier session and the Between variants take two
        /// sessions. Each fills eles through an out parameter.
        /// </summary>
        public abstract PdmsMessage ElementsInsertedSince(DbSession PrevSess, out DbElement[] eles);

        public abstract PdmsMessage ElementsChangedSince(DbSession PrevSess, out DbElement[] eles);

        public abstract PdmsMessage ElementsDeletedSince(DbSession PrevSess, out DbElement[] eles);

        public abstract PdmsMessage ElementsInsertedBetween(DbSession Sess1, DbSession Sess2, out DbElement[] eles);

        public abstract PdmsMessage ElementsChangedBetween(DbSession Sess1, DbSession Sess2, out DbElement[] eles);

        public abstract PdmsMessage ElementsDeletedBetween(DbSession Sess1, DbSession Sess2, out DbElement[] eles);

        public abstract override Boolean Equals(Object obj);


        public abstract DbElement[] WorldMembers();

        /// <summary>
        /// Casting to object keeps the null tests from calling this operator recursively. Two nulls
        /// are equal, and a null left with a non-null right is unequal. Otherwise the answer is
        /// left.Equals(right), so a null right side is decided by the derived Equals.
        /// </summary>
        public static Boolean operator ==(Db left, Db right)
        {
            if ((object)left == null)
            {
                return ((object)right == null);
            }
            return left.Equals(right);
        }
        /// <summary>
        /// Defined as the negation of ==, so its null handling matches exactly.
        /// </summary>
        public static Boolean operator !=(Db left, Db right)
        {
            // Return true if the fields don't match.
            return !(left == right);
        }
    }
}
