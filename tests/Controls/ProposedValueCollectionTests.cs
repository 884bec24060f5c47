/*
 * Checks ProposedValueCollection over a small object graph: a proposed value wins over the item's
 * own property, a dotted path reaches a nested property, and a path proposed twice still counts as
 * proposed while asking for its single value throws.
 */
using System;
using DevComponents.WPF.Controls;
using Xunit;

namespace Tests.Controls
{
    public class ProposedValueCollectionTests
    {
        private class Address { public string City { get; set; } }
        private class Person { public string Name { get; set; } public Address Address { get; set; } }

        [Fact]
        public void EffectiveValueIsTheProposedOneElseTheItemsValueAtThePath()
        {
            var person = new Person { Name = "Ann", Address = new Address { City = "Oslo" } };
            // Only "Name" is proposed here, so "Address.City" has to be read from the wrapped
            // person.
            var values = new ProposedValueCollection(person) { new ProposedPropertyValue("Bea", "Name") };

            Assert.Equal("Bea", values.GetEffectiveValue<string>("Name"));
            Assert.Equal("Oslo", values.GetEffectiveValue<string>("Address.City"));
        }

        [Fact]
        public void PathProposedTwiceHasNoSingleProposedValue()
        {
            var values = new ProposedValueCollection(new Person())
            {
                new ProposedPropertyValue("Bea", "Name"),
                new ProposedPropertyValue("Cy", "Name")
            };

            Assert.True(values.HasProposedValue("Name"));
            Assert.Throws<InvalidOperationException>(() => values.GetProposedValue("Name"));
        }
    }
}
