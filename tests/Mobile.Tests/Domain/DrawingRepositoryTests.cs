/*
 * Drives MainThreadDrawingRepository through add, duplicate, remove and prototype creation. Each
 * change is checked in the shared AllDrawingsMemento, and the save is checked in the
 * TestPersistenceService log. xUnit makes a new class instance for every test, so the two fields
 * start empty in each test. Every repository that CreateRepository builds within one test shares
 * them, which lets the last test read back what an earlier repository wrote.
 */
using System.Linq;
using Common.Domain.Drawings;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Drawings.Selection;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Repositories.Collections.Joint;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class DrawingRepositoryTests
    {
        private readonly AllDrawingsMemento _memento = new AllDrawingsMemento();
        private readonly TestPersistenceService _persistence = new TestPersistenceService();

        /// <summary>
        /// The default magnet provider is set to Weak, so new drawings carry MagnetType.Weak in
        /// their mementos. The memento factory is built with null and is shared by the drawing
        /// factory and the copy service.
        /// </summary>
        private MainThreadDrawingRepository CreateRepository()
        {
            var mementoFactory = new DrawingMementoFactory(null);
            return new MainThreadDrawingRepository(_memento, new DrawingFactory(mementoFactory), mementoFactory,
                new CopyDrawingSettingsService(mementoFactory), new ChartDefaultMagnetTypeProvider { MagnetType = MagnetType.Weak },
                new DrawingPlacementModeDetectionService(), _persistence, new JointRepositoryItemsCollectionFactory());
        }

        [Fact]
        public void AddDuplicateAndRemoveAreEachSaved()
        {
            var repository = CreateRepository();

            repository.AddDrawing("EURUSD", DrawingType.Rectangle, false);
            var original = repository.Items.Single();
            Assert.Equal(MagnetType.Weak, original.Memento.MagnetType);

            repository.DuplicateDrawing("EURUSD", original.InstanceId);
            // The duplicate is appended after the original, so Last picks the copy.
            var copy = repository.Items.Last();
            Assert.NotEqual(original.InstanceId, copy.InstanceId);
            // Both the original and the copy have mementos in the shared memento now.
            Assert.Equal(2, _memento.Drawings.Count);

            repository.Remove(original);
            // After the original is removed, the copy is the only item left, and its memento is
            // the only one kept.
            Assert.Same(copy, repository.Items.Single());
            Assert.Same(copy.Memento, _memento.Drawings.Single());
            // Add, duplicate and remove each write the whole AllDrawingsMemento once, which gives
            // three saves.
            Assert.Equal(3, _persistence.Saved.Count(t => t == typeof(AllDrawingsMemento)));
        }

        [Fact]
        public void PrototypeFromChartIsSavedOnlyOnceCreated()
        {
            var repository = CreateRepository();

            // Passing true adds a prototype rather than a drawing. Until it is created, the
            // prototype stays out of the memento and causes no save.
            repository.AddDrawing("EURUSD", DrawingType.Beam, true);
            var prototype = repository.Items.Single();
            Assert.IsAssignableFrom<IMainThreadDrawingPrototype>(prototype);
            Assert.Empty(_memento.Drawings);
            Assert.Empty(_persistence.Saved);

            repository.CreateDrawingFromPrototype(prototype.InstanceId);
            // Creation replaces the prototype in Items with a MainThreadDrawing whose shape starts
            // out selected, and only then saves it.
            var drawing = (MainThreadDrawing)repository.Items.Single();
            Assert.IsType<SelectedBeam>(drawing.SelectedShape);
            Assert.Single(_memento.Drawings);
            Assert.Single(_persistence.Saved);
        }

        [Fact]
        public void SavedDrawingsComeBackInANewRepository()
        {
            CreateRepository().AddDrawing("EURUSD", DrawingType.FibonacciFan, false);

            // Nothing is added to this second repository, so its single item can only come from
            // the memento the first repository filled.
            var restored = CreateRepository().Items.Single();

            Assert.IsAssignableFrom<Common.Domain.Drawings.FibonacciFan.IMainThreadFibonacciFan>(restored);
        }
    }
}
