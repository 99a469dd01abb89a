/*
 * Checks the generic singleton holders: the plain one hands out one shared instance, while the
 * parameterised one must be created once with its parameter before Get works.
 */
using System;
using SingletonTool;
using Xunit;

namespace Tests
{
    public class Plain { }

    public class WithParam : ISignlethonWithParams<string>
    {
        public string Param { get; private set; }
        public void SetParams(string param) { Param = param; }
    }

    public class SingletonToolTests
    {
        [Fact]
        public void Get_gives_one_instance_and_create_runs_once_after_which_get_works()
        {
            Assert.Same(Signlethon<Plain>.Get(), Signlethon<Plain>.Get());

            // The steps depend on order because the holder keeps its state across calls: Get
            // before Create throws, and a second Create is refused.
            Assert.Throws<Exception>(() => SignlethonWithParams<WithParam, string>.Get());
            Assert.Equal("p", SignlethonWithParams<WithParam, string>.Create("p").Param);
            Assert.Throws<Exception>(() => SignlethonWithParams<WithParam, string>.Create("q"));
            Assert.Equal("p", SignlethonWithParams<WithParam, string>.Get().Param);
        }
    }
}
