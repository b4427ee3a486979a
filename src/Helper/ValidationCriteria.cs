/*
 * Pairs a predicate over a chart note with the message reported when it matches.
 */
using System;
using System.Dynamic;

namespace ChartnotesManager.Helper
{
    public class ValidationCriteria
    {
        public Func<ExpandoObject, Boolean> Criteria { get; set; }
        public string Message { get; set; }
    }
}
