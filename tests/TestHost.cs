using System;
using Resto.Front.Api;

namespace Plugin.Tests
{
    /// <summary>
    /// Host operations for one terminal and restaurant; a given failure is thrown when the plug-in
    /// asks for the restaurant, as a host without one would.
    /// </summary>
    internal sealed class TestHost : IOperationService, ITerminal, IRestaurant
    {
        private readonly Exception _restaurantFailure;

        public TestHost(Exception restaurantFailure = null)
        {
            _restaurantFailure = restaurantFailure;
        }

        public Guid Id { get; } = Guid.NewGuid();
        string ITerminal.Name => "Bar 1";
        string IRestaurant.Name => "Central";
        public string DepartmentCode => "D-7";

        public ITerminal GetHostTerminal() => this;

        public IRestaurant GetHostRestaurant()
        {
            if (_restaurantFailure != null)
            {
                throw _restaurantFailure;
            }

            return this;
        }
    }
}
