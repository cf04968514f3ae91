/*
 * Carries prompt results. PromptResponse copies the code, message and value from the service's
 * PromptRes, and CloudContext attaches a caller's PromptLearning topic and key to it.
 */
using RenneVo.Core.DEBService;

namespace RenneVo.Scripting.Actions
{
    public class PromptLearning
    {
        public PromptLearning(string topic, string key, PrompterLearningType type)
        {
            Topic = topic;
            Key = key;
        }

        public string Topic { get; set; }
        public string Key { get; set; }
    }

    public class PromptResponse
    {
        internal PromptLearning PrompterLearning;

        internal static PromptResponse FromRES(PromptRes res)
        {
            return new PromptResponse()
            {
                ResultCode = res.ResultCode,
                ResultMessage = res.ResultMessage,
                Value = res.Value
            };
        }

        /// <summary>
        /// Only code zero succeeds, so the refusal codes CloudContext returns directly also read as
        /// failure.
        /// </summary>
        public bool Success { get { return ResultCode == 0; } }

        public string Value { get; internal set; }
        public int ResultCode { get; internal set; }
        public string ResultMessage { get; internal set; }

        public void UnlearnResponse()
        {
        }
    }
}
