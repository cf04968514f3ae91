/*
 * Parses a path string once with Parser into a delegate and runs it from a given start object. A
 * null delegate makes Evaluate return only the start object. A time limit becomes a Stop deadline
 * on the context, except when a debugger is attached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RenneVo.AccessibleObject;

namespace RenneVo.AccessibleObject {
    public class CompiledExpression {
        private Parser.SelectDelegate expression;

        /// <summary>
        /// anchor is filled by the parser from the path. scrapeText reads an element's screen text
        /// for the ScrapeText attribute, which matches nothing without it.
        /// </summary>
        public CompiledExpression(string path, out string anchor, IFindItHost findItHost, Parser.StringAttributeDelegate scrapeText = null) {
            Parser P = new Parser(findItHost);
            P.ScrapeText = scrapeText;
            this.expression = P.Parse(path, out anchor);
        }

        public List<IAccessibleObject> Evaluate(IAccessibleObject start, TimeSpan? limit) {
            if (this.expression == null) {
                return new List<IAccessibleObject>() { start };
            }
            var context = new Parser.ParserContext(new Parser.ParserTreeContext(start), null);
            // Example: a 2-second limit sets Stop to the current time plus 2 seconds.
            if (limit != null && !System.Diagnostics.Debugger.IsAttached)
                context.Stop = DateTime.Now + limit;
            return this.expression(context);
        }

        public List<IAccessibleObject> Evaluate(IAccessibleObject start) {
            return this.Evaluate(start, null);
        }

        public bool NullExpression() {
            return this.expression == null;
        }
    }
}
