// Stand-in for Spring.NET's TransactionAttribute, which no registry here serves. It only keeps the
// isolation level and ReadOnly flag that a data access method is marked with; Spring's AOP
// transaction proxy, which would act on them, is not rebuilt.
using System;
using System.Data;

namespace Spring.Transaction.Interceptor
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute()
        {
        }

        public TransactionAttribute(IsolationLevel isolationLevel)
        {
            IsolationLevel = isolationLevel;
        }

        public IsolationLevel IsolationLevel { get; } = IsolationLevel.Unspecified;

        public bool ReadOnly { get; set; }
    }
}
