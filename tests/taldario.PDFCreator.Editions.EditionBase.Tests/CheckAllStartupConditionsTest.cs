using System.Collections.Generic;
using Moq;
using NUnit.Framework;
using taldario.PDFCreator.Core.Startup;
using taldario.PDFCreator.Core.Startup.StartConditions;

namespace taldario.PDFCreator.Editions.EditionBase.Tests
{
    [TestFixture]
    public class CheckAllStartupConditionsTest
    {
        private List<string> _checked;

        [SetUp]
        public void SetUp()
        {
            _checked = new List<string>();
        }

        private IStartupCondition Condition(string name, bool isMet)
        {
            var condition = new Mock<IStartupCondition>();
            condition.Setup(c => c.Check()).Returns(() =>
            {
                _checked.Add(name);
                return isMet ? StartupConditionResult.BuildSuccess() : StartupConditionResult.BuildFailure(name);
            });
            return condition.Object;
        }

        [Test]
        public void CheckAll_ChecksInOrderAndStopsAtTheFirstFailure()
        {
            var conditions = new[] { Condition("licence", true), Condition("pdf library", false), Condition("last", false) };

            var result = new CheckAllStartupConditions(conditions).CheckAll();

            Assert.That(_checked, Is.EqualTo(new[] { "licence", "pdf library" }));
            Assert.That(result.IsSuccessful, Is.False);
            Assert.That(result.Message, Is.EqualTo("pdf library"));
        }

        [Test]
        public void CheckAll_AllConditionsMet_Succeeds()
        {
            var result = new CheckAllStartupConditions(new[] { Condition("licence", true), Condition("pdf library", true) }).CheckAll();

            Assert.That(result.IsSuccessful, Is.True);
            Assert.That(_checked, Has.Count.EqualTo(2));
        }
    }
}
