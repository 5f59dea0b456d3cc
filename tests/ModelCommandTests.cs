using Api;
using Xunit;

namespace Tests
{
    public class ModelCommandTests
    {
        private static void Execute(object parameter)
        {
        }

        private static bool IsText(object parameter)
        {
            return parameter is string;
        }

        [Fact]
        public void CanExecuteAsksThePredicateOnlyWhenOneIsGiven()
        {
            ModelCommand always = new ModelCommand(Execute);
            ModelCommand onlyText = new ModelCommand(Execute, IsText);

            Assert.True(always.CanExecute(null));
            Assert.True(onlyText.CanExecute("title"));
            Assert.False(onlyText.CanExecute(null));
        }
    }
}
