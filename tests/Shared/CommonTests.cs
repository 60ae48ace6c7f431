/*
 * Checks three shared helpers: SerializableOrderCriterion turning sort expressions into property
 * paths and back, SingleInstanceLock ownership as seen from other threads against a fresh database
 * file, and the scope-key hash and entity include paths.
 */
using Shared.Common;
using Shared.Data.Common;
using Shared.Data.Entities;
using Shared.Util;

namespace Shared.Tests;

public class CommonTests
{
    [Fact]
    public void OrderCriterionRoundTrip()
    {
        // B is oldest and A newest, so code order and date order disagree and show which key was
        // rebuilt.
        List<Lot> lots = [new() { Code = "B", UpdatedAt = DateTime.MinValue }, new() { Code = "A", UpdatedAt = DateTime.MaxValue }];
        var byCode = SerializableOrderCriterion.FromOrderCriterion(new OrderCriterion<Lot>(l => l.Code!, SortDirection.Descending));
        var byDate = SerializableOrderCriterion.FromOrderCriterion(new OrderCriterion<Lot>(l => l.UpdatedAt, SortDirection.Descending));
        Assert.Equal(("Code", "UpdatedAt"), (byCode.PropertyName, byDate.PropertyName));

        var code = SerializableOrderCriterion.ToOrderCriterion<Lot>(byCode);
        var date = SerializableOrderCriterion.ToOrderCriterion<Lot>(byDate);
        Assert.Equal((SortDirection.Descending, SortDirection.Descending), (code.Direction, date.Direction));
        // OrderBy is always ascending here; the stored Direction is checked separately above.
        Assert.Equal(["A", "B"], lots.OrderBy(code.KeySelector.Compile()).Select(l => l.Code));
        Assert.Equal(["B", "A"], lots.OrderBy(date.KeySelector.Compile()).Select(l => l.Code));
        // A key that is not a plain member access has no property name, so conversion throws.
        Assert.Throws<ArgumentException>(() => SerializableOrderCriterion.FromOrderCriterion(new OrderCriterion<Lot>(l => l.Code + "x", 0)));

        // Nested members become a dotted path, and the path rebuilds into a working selector.
        var byType = SerializableOrderCriterion.FromOrderCriterion(new OrderCriterion<Product>(p => p.ProductType!.Code, 0));
        List<Product> products = [new() { ProductType = new() { Code = "ovo" } }, new() { ProductType = new() { Code = "caixa" } }];
        Assert.Equal("ProductType.Code", byType.PropertyName);
        Assert.Equal(["caixa", "ovo"], products.OrderBy(SerializableOrderCriterion.ToOrderCriterion<Product>(byType).KeySelector.Compile()).Select(p => p.ProductType!.Code));
    }

    [Fact]
    public void SecondLockWaitsForFirst()
    {
        // A new GUID file name per test keeps the locks of different tests apart.
        var connection = $"Data Source={Guid.NewGuid()}.db";
        using (var first = new SingleInstanceLock(connection))
        {
            Assert.True(first.HasOwnership);
            // While the first lock is held, another lock gets no ownership, and its constructor
            // returns instead of blocking, since the helper joins the thread.
            Assert.False(OwnsOnAnotherThread(connection));
        }
        Assert.True(OwnsOnAnotherThread(connection));
    }

    [Fact]
    public void ReleasedLockFreeWhileAnotherWaits()
    {
        var connection = $"Data Source={Guid.NewGuid()}.db";
        var first = new SingleInstanceLock(connection);
        // A lock that failed to get ownership is kept alive; a third lock must still get ownership
        // once the first is disposed.
        using var waiting = OnAnotherThread(() => new SingleInstanceLock(connection));
        first.Dispose();
        Assert.True(OwnsOnAnotherThread(connection));
    }

    [Fact]
    public void ScopeKeyHashAndIncludePaths()
    {
        // Pins the exact digest for a key with a non-ASCII character, so any change in how keys
        // are hashed fails here.
        Assert.Equal("04D68721C3E9623458F80E52075153F10DE9BA6B12B7EF0A692D5284E4EB9B81",
            Convert.ToHexString(SequenceCounterUtil.HashScopeKey("lote-ovos-é")));
        (Type Entity, string[] Paths)[] includes =
            [(typeof(Document), DocumentUtil.DocumentIncludes), (typeof(ProductionRun), ProductionRunUtil.Includes), (typeof(Supplier), SupplierUtil.Includes)];
        // Only the first segment of each dotted path is checked against the entity's properties.
        Assert.All(includes, i => Assert.All(i.Paths, p => Assert.NotNull(i.Entity.GetProperty(p.Split('.')[0]))));
    }

    private static bool OwnsOnAnotherThread(string connection) =>
        OnAnotherThread(() => { using var other = new SingleInstanceLock(connection); return other.HasOwnership; });

    /// <summary>
    /// Runs the work on a new thread and waits for it, so each lock attempt comes from a thread
    /// other than the test's.
    /// </summary>
    private static T OnAnotherThread<T>(Func<T> work)
    {
        T result = default!;
        var thread = new Thread(() => result = work());
        thread.Start();
        thread.Join();
        return result;
    }
}
