using System;
using System.Globalization;

namespace SolroFen.Features.GridAggregates
{
    /// <summary>
    /// An aggregate's value with the result of computing it: a failed one (a sum of texts)
    /// shows empty, an overflow as "Overflow".
    /// </summary>
    public class AggregateValue : IAggregateValue
    {
        public AggregateValue(object value, OperationResult result = OperationResult.Success)
        {
            Value = new ValueWithResult { Value = value, Result = result };
        }

        public ValueWithResult Value { get; private set; }

        public string DisplayValue
        {
            get
            {
                switch (Value.Result)
                {
                    case OperationResult.Success:
                        return Convert.ToString(Value.Value, CultureInfo.CurrentCulture);
                    case OperationResult.Overflow:
                        return "Overflow";
                    default:
                        return string.Empty;
                }
            }
        }
    }
}
