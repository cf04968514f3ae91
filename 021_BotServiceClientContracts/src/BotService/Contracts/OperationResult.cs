/*
 * Builds and composes results that carry a success flag, operation and audit message dictionaries,
 * an operation id, an optional typed value and a tree of nested results. The static factories
 * stamp the calling member's name into OperationId through CallerMemberName, turn MessageList or
 * Exception inputs into dictionaries, and can wrap a result in an already completed task.
 * LogNestedOperation attaches a shallow clone of another result as a child, and
 * CompactAuditMessages walks that tree depth-first, merging every audit message into one
 * dictionary where repeated keys are joined with commas.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace BotService.Contracts
{
    /// <summary>
    /// Non-generic base; OperationResult&lt;T&gt; only adds Value, so each factory can return
    /// either shape with the same message handling.
    /// </summary>
    public class OperationResult
    {
        /// <summary>
        /// Result of an operation designed to be transported over Servicehost. 
        /// One must never return Failed unless a contractual failure has occured. 
        /// A so called recoverable failure, or failuere that a caller would want to know
        /// which is NOT a "Failure" should still return a success true result, and put
        /// the appropriate code in the failure message. 
        /// </summary>
        public bool Success { get; set; }
        /// <summary>
        /// Starts empty so a bare instance can be read or added to at once; the factories replace
        /// both dictionaries with their own, and the setter accepts null, which is why ToString
        /// null-checks OperationMessages.
        /// </summary>
        public Dictionary<string, string> OperationMessages { get; set; } = new Dictionary<string, string>();
        public Dictionary<string, string> AuditMessages { get; set; } = new Dictionary<string, string>();
        public string OperationId { get; set; }

        /// <summary>
        /// Must stay non-null: ToString, LogNestedOperation and CompactAuditMessages iterate or add
        /// to it without a null check.
        /// </summary>
        public List<OperationResult> NestedResults { get; set; } = new List<OperationResult>();

        /// <summary>
        /// Writes the id, the flag and each operation message on its own line, then recurses into
        /// every nested result wrapped in "Nested [ ]"; audit messages are not printed.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendLine("OperationId = " + this.OperationId);
            sb.AppendLine("Success = " + this.Success);
            if (this.OperationMessages != null)
            {
                foreach (var z in this.OperationMessages)
                {
                    sb.AppendLine("OperationMessage " + z.Key + " : " + z.Value);
                }
            }
            foreach (var z in this.NestedResults)
            {
                sb.AppendLine("Nested [" + z.ToString() + "]");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns a result with Success at its default false and OperationId set to the calling
        /// member's name, e.g. Create&lt;int&gt;() called inside GetBot gives OperationId "GetBot".
        /// </summary>
        public static OperationResult<T> Create<T>([System.Runtime.CompilerServices.CallerMemberName]
                string caller = null)
        {
            return new OperationResult<T> { OperationId = caller };
        }

        /// <summary>
        /// Copies only the success flag from or; its messages are not copied to the top level but
        /// stay reachable through the cloned child added to NestedResults. or must not be null,
        /// since its Success is read first.
        /// </summary>
        public static OperationResult<T> FromOperationResult<T>(
           OperationResult or, T value = default(T), [System.Runtime.CompilerServices.CallerMemberName]
                string operationId = null)
        {

            var newResult = new OperationResult<T> { Success = or.Success, OperationId = operationId, Value = value, };
            newResult.LogNestedOperation(or);
            return newResult;
        }

        /// <summary>
        /// Same as the generic overload, without a value.
        /// </summary>
        public static OperationResult FromOperationResult(
           OperationResult or, [System.Runtime.CompilerServices.CallerMemberName]
                string operationId = null)
        {

            var newResult = new OperationResult { Success = or.Success, OperationId = operationId, };
            newResult.LogNestedOperation(or);
            return newResult;
        }

        /// <summary>
        /// Failure that still carries a value; null dictionaries are replaced by empty ones, so the
        /// message properties are never null here.
        /// </summary>
        public static OperationResult<T> FailedWithValue<T>(T value = default(T),
           Dictionary<string, string> operationMessages = null,
           Dictionary<string, string> auditMessages = null,
           [System.Runtime.CompilerServices.CallerMemberName]
                string caller = null)
        {
            return new OperationResult<T>
            {
                OperationId = caller,
                Value = value,
                Success = false,
                OperationMessages = operationMessages ?? new Dictionary<string, string>(),
                AuditMessages = auditMessages ?? new Dictionary<string, string>()
            };
        }

        public static OperationResult<T> Failed<T>(Dictionary<string, string> operationMessages = null,
           Dictionary<string, string> auditMessages = null,
           [System.Runtime.CompilerServices.CallerMemberName]
                string caller = null)
        {
            return new OperationResult<T>
            {
                OperationId = caller,
                Success = false,
                OperationMessages = operationMessages ?? new Dictionary<string, string>(),
                AuditMessages = auditMessages ?? new Dictionary<string, string>()
            };
        }

        /// <summary>
        /// Uses each MessageList's own dictionary rather than a copy, so later Add calls on ml also
        /// show in the returned result.
        /// </summary>
        public static OperationResult<T> Failed<T>(MessageList ml,
           MessageList auditMl = null,
           [System.Runtime.CompilerServices.CallerMemberName]
                string caller = null)
        {
            var d = new Dictionary<string, string>();
            if (ml != null)
            {
                d = ml.GetDict();
            }

            var d2 = new Dictionary<string, string>();
            if (auditMl != null)
            {
                d2 = auditMl.GetDict();
            }

            return new OperationResult<T>
            {
                OperationId = caller,
                Success = false,
                OperationMessages = d,
                AuditMessages = d2
            };
        }

        public static OperationResult Failed(
           MessageList ml,
           MessageList auditMl = null,
           [System.Runtime.CompilerServices.CallerMemberName]
                string caller = null)
        {
            var d = new Dictionary<string, string>();
            if (ml != null)
            {
                d = ml.GetDict();
            }

            var d2 = new Dictionary<string, string>();
            if (auditMl != null)
            {
                d2 = auditMl.GetDict();
            }

            return new OperationResult
            {
                OperationId = caller,
                Success = false,
                OperationMessages = d,
                AuditMessages = d2
            };
        }

        /// <summary>
        /// With an exception, both dictionaries get one "Exception" entry holding e.ToString();
        /// without one, both stay empty.
        /// </summary>
        public static OperationResult Failed(Exception e = null, [System.Runtime.CompilerServices.CallerMemberName]
                string caller = null)
        {
            var d = new Dictionary<string, string>();
            var d2 = new Dictionary<string, string>();
            if (e != null)
            {
                d.Add("Exception", e.ToString());
                d2.Add("Exception", e.ToString());
            }

            return new OperationResult
            {
                OperationId = caller,
                Success = false,
                OperationMessages = d,
                AuditMessages = d2
            };
        }

        /// <summary>
        /// Unlike the non-generic overload, this one adds the "Exception" key to both dictionaries
        /// even when e is null, with a null value.
        /// </summary>
        public static OperationResult Failed<T>(Exception e = null, [System.Runtime.CompilerServices.CallerMemberName]
                string caller = null)
        {

            var d = new Dictionary<string, string>();
            var d2 = new Dictionary<string, string>();
            d.Add("Exception", e?.ToString());
            d2.Add("Exception", e?.ToString());

            return new OperationResult
            {
                OperationId = caller,
                Success = false,
                OperationMessages = d,
                AuditMessages = d2
            };
        }

        /// <summary>
        /// Builds a failure from the message lists and records nestedOperation as a cloned child;
        /// nestedOperation must not be null because cloning reads its members.
        /// </summary>
        public static OperationResult Failed(OperationResult nestedOperation,
           MessageList ml = null,
           MessageList auditMl = null,
           [System.Runtime.CompilerServices.CallerMemberName]
                string caller = null)
        {

            var d = new Dictionary<string, string>();
            if (ml != null)
            {
                d = ml.GetDict();
            }

            var d2 = new Dictionary<string, string>();
            if (auditMl != null)
            {
                d2 = auditMl.GetDict();
            }

            var rs = new OperationResult
            {
                OperationId = caller,
                Success = false,
                OperationMessages = d,
                AuditMessages = d2
            };
            rs.LogNestedOperation(nestedOperation);
            return rs;
        }

        /// <summary>
        /// Returns an already completed task so synchronous code can satisfy a Task-returning
        /// signature; caller is passed on explicitly so the id names the original caller, not
        /// FailedTask.
        /// </summary>
        public static System.Threading.Tasks.Task<OperationResult> FailedTask(MessageList ml = null, MessageList auditMl = null,
            [System.Runtime.CompilerServices.CallerMemberName]
                string caller = null)
        {
            return System.Threading.Tasks.Task.FromResult(OperationResult.Failed(ml, auditMl, caller));
        }

        /// <summary>
        /// Success with a value; message lists are used by reference, as in the Failed overloads.
        /// </summary>
        public static OperationResult<T> SucceededWithValue<T>(T val, MessageList ml = null, MessageList auditMl = null,
            [System.Runtime.CompilerServices.CallerMemberName]
                string caller = null)
        {
            var d = new Dictionary<string, string>();
            if (ml != null)
            {
                d = ml.GetDict();
            }

            var d2 = new Dictionary<string, string>();
            if (auditMl != null)
            {
                d2 = auditMl.GetDict();
            }

            return new OperationResult<T>
            {
                OperationId = caller,
                Value = val,
                Success = true,
                OperationMessages = d,
                AuditMessages = d2
            };
        }

        public static OperationResult Succeeded(MessageList ml = null, MessageList auditMl = null,
            [System.Runtime.CompilerServices.CallerMemberName]
                string caller = null)
        {
            var d = new Dictionary<string, string>();
            if (ml != null)
            {
                d = ml.GetDict();
            }
            var d2 = new Dictionary<string, string>();
            if (auditMl != null)
            {
                d2 = auditMl.GetDict();
            }
            return new OperationResult
            {
                OperationId = caller,
                Success = true,
                OperationMessages = d,
                AuditMessages = d2
            };
        }

        /// <summary>
        /// As with FailedTask, caller is passed through so the id stays the original caller's name.
        /// </summary>
        public static System.Threading.Tasks.Task<OperationResult> SuccessTask(MessageList ml = null, MessageList auditMl = null,
            [System.Runtime.CompilerServices.CallerMemberName]
                string caller = null)
        {
            return System.Threading.Tasks.Task.FromResult(OperationResult.Succeeded(ml, auditMl, caller));
        }
    }

    /// <summary>
    /// Value stays default(T) unless a factory is given one.
    /// </summary>
    public class OperationResult<T> : OperationResult
    {
        public T Value { get; set; }
    }

    /// <summary>
    /// Implementing IEnumerable alongside Add lets callers use collection-initializer syntax, e.g.
    /// new MessageList { { "Code", "42" } }, which the compiler turns into Add calls.
    /// </summary>
    public class MessageList : System.Collections.IEnumerable
    {
        Dictionary<string, string> _map = new Dictionary<string, string>();

        public void Add(string key, string value)
        {
            // Dictionary.Add throws ArgumentException on a repeated key, so each key can appear
            // only once per list.
            this._map.Add(key, value);
        }

        public Dictionary<string, string> GetDict()
        {
            // Returns the live internal dictionary, not a copy.
            return this._map;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // Yields KeyValuePair<string, string> items typed as object, since this is the
            // non-generic enumerator.
            return _map.GetEnumerator();
        }
    }

    public static class OperationResultExtensions
    {
        /// <summary>
        /// Shallow clone: the copy shares the same message dictionaries and NestedResults list with
        /// self, and Value is not carried over because a plain OperationResult is built even from
        /// an OperationResult&lt;T&gt;.
        /// </summary>
        public static OperationResult Clone(this OperationResult self)
        {
            return new OperationResult
            {
                OperationId = self.OperationId,
                OperationMessages = self.OperationMessages,
                NestedResults = self.NestedResults,
                Success = self.Success,
                AuditMessages = self.AuditMessages



            };
        }

        public static void LogNestedOperation(this OperationResult self, OperationResult or)
        {
            // Stores the clone rather than or itself, so later edits to or's shared messages still
            // appear under the parent while a later change to or.Success does not.
            self.NestedResults.Add(or.Clone());
        }

        /// <summary>
        /// Depth-first merge of this result's audit messages, then each nested result in list
        /// order, into one shared output; e.g. a parent {A:x} with a child {A:y, B:z} gives {A:"x,
        /// y", B:z}.
        /// </summary>
        public static Dictionary<string, string> CompactAuditMessages(this OperationResult self, Dictionary<string, string> output = null)
        {
            if (output == null)
            {
                output = new Dictionary<string, string>();
            }
            // AuditMessages is null-checked because its setter accepts null; NestedResults is not.
            if (self.AuditMessages != null)
            {
                foreach (var kvp in self.AuditMessages)
                {
                    if (output.ContainsKey(kvp.Key))
                    {
                        output[kvp.Key] = output[kvp.Key] + ", " + kvp.Value;
                    }
                    else
                    {
                        output[kvp.Key] = kvp.Value;
                    }
                }
            }
            foreach (var z in self.NestedResults)
            {
                z.CompactAuditMessages(output);
            }
            return output;
        }
    }


}
