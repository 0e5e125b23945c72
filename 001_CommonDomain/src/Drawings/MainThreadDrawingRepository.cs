/*
 * Keeps the main-thread set of chart drawings and keeps it in step with the persisted
 * AllDrawingsMemento. Each finished drawing is built from a DrawingMemento in the memento's
 * Drawings list and mapped back to that entry. Prototypes are held in a separate collection and
 * are never added to the memento here. Items joins both collections. Adding, duplicating,
 * promoting a prototype and removing a finished drawing, as well as any settings or points change
 * on one, each start an asynchronous save of the whole memento.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Drawings.Beam;
using Common.Domain.Drawings.Ellipse;
using Common.Domain.Drawings.EquidistantChannel;
using Common.Domain.Drawings.FibonacciArc;
using Common.Domain.Drawings.FibonacciExpansion;
using Common.Domain.Drawings.FibonacciFan;
using Common.Domain.Drawings.FibonacciRetracement;
using Common.Domain.Drawings.FibonacciTimezones;
using Common.Domain.Drawings.HorizontalLine;
using Common.Domain.Drawings.Magnet;
using Common.Domain.Drawings.PlacementMode;
using Common.Domain.Drawings.Pitchfork;
using Common.Domain.Drawings.Rectangle;
using Common.Domain.Drawings.Selection;
using Common.Domain.Drawings.Text;
using Common.Domain.Drawings.Triangle;
using Common.Domain.Drawings.VerticalLine;
using Common.Domain.Persistence;
using Common.Domain.Persistence.Drawings;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Joint;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using static Core.Container.Attributes.InstanceKind;

namespace Common.Domain.Drawings
{
	/// <summary>
	/// One shared instance serves the container. The constructor restores every saved drawing, and
	/// Dispose detaches the change handlers.
	/// </summary>
	[Export(SingleInstance, typeof(IMainThreadDrawingRepository))]
	public sealed class MainThreadDrawingRepository : IMainThreadDrawingRepository, IDisposable
	{
		private readonly IChartDefaultMagnetTypeProvider _chartDefaultMagnetTypeProvider;
		private readonly ICopyDrawingSettingsService _copyDrawingSettingsService;
		private readonly IDrawingFactory _drawingFactory;
		private readonly IDrawingMementoFactory _drawingMementoFactory;
		/// <summary>
		/// Holds at most one prototype, because AddDrawingPrototype clears it before adding.
		/// </summary>
		private readonly RepositoryItemsCollection<IMainThreadDrawing> _drawingPrototypes = new RepositoryItemsCollection<IMainThreadDrawing>();
		/// <summary>
		/// Links each finished drawing to the memento entry it was built from, so RemoveRealDrawing
		/// can delete that exact entry. Prototypes never enter this map.
		/// </summary>
		private readonly Dictionary<IMainThreadDrawing, DrawingMemento> _drawingToMementoMap = new Dictionary<IMainThreadDrawing, DrawingMemento>();
		private readonly RepositoryItemsCollection<IMainThreadDrawing> _finishedDrawings = new RepositoryItemsCollection<IMainThreadDrawing>();
		/// <summary>
		/// The shared root memento. SaveSettings persists it by type, so its Drawings list must
		/// already reflect a change before a save starts.
		/// </summary>
		private readonly AllDrawingsMemento _memento;
		private readonly IPersistenceService _persistenceService;
		private readonly IDrawingPlacementModeDetectionService _placementModeDetectionService;

		public MainThreadDrawingRepository(AllDrawingsMemento memento,
		                                   IDrawingFactory drawingFactory,
		                                   IDrawingMementoFactory drawingMementoFactory,
		                                   ICopyDrawingSettingsService copyDrawingSettingsService,
		                                   IChartDefaultMagnetTypeProvider chartDefaultMagnetTypeProvider,
		                                   IDrawingPlacementModeDetectionService placementModeDetectionService,
		                                   IPersistenceService persistenceService,
		                                   IJointRepositoryItemsCollectionFactory jointRepositoryItemsCollectionFactory)
		{
			ThreadAssert.IsMain();
			_memento = memento;
			_drawingFactory = drawingFactory;
			_drawingMementoFactory = drawingMementoFactory;
			_copyDrawingSettingsService = copyDrawingSettingsService;
			_chartDefaultMagnetTypeProvider = chartDefaultMagnetTypeProvider;
			_placementModeDetectionService = placementModeDetectionService;
			_persistenceService = persistenceService;
			// Items is a joint view over both collections, so InstanceId lookups in
			// DuplicateDrawing and CreateDrawingFromPrototype match finished drawings and
			// prototypes alike.
			Items = jointRepositoryItemsCollectionFactory.Create(_finishedDrawings, _drawingPrototypes);
			// Restoring does not save, because these entries already come from the memento.
			RestoreDrawingsFromMemento();
		}

		public IRepositoryItems<IMainThreadDrawing> Items { get; }

		public void AddDrawing(String symbolName,
		                       DrawingType drawingType,
		                       Boolean addedFromChart)
		{
			ThreadAssert.IsMain();
			// Offline placement creates and persists a real drawing at once. Any other mode only
			// creates a prototype, which becomes real later through CreateDrawingFromPrototype.
			var placementMode = _placementModeDetectionService.GetPlacementMode(addedFromChart);
			if (placementMode == DrawingPlacementMode.Offline)
			{
				AddRealDrawing(symbolName, drawingType);
			}
			else
			{
				AddDrawingPrototype(symbolName, drawingType);
			}
		}

		public void DuplicateDrawing(String symbolName,
		                             String originalDrawingId)
		{
			// An unknown id is ignored without error.
			var originalDrawing = Items.FirstOrDefault(d => d.InstanceId == originalDrawingId);
			if (originalDrawing == null)
			{
				return;
			}

			// Only settings are copied here. CreateDrawingFromPrototype uses CopySettingsAndPoints
			// instead.
			var duplicatedDrawingMemento = _copyDrawingSettingsService.CopySettings(originalDrawing);
			// The entry is added to the memento before the drawing exists, so the save below
			// includes it.
			_memento.Drawings.Add(duplicatedDrawingMemento);
			// The original's id is passed to the factory together with the copied memento.
			AddDrawingFromMemento(duplicatedDrawingMemento, originalDrawingId);
			SaveSettings();
		}

		public void CreateDrawingFromPrototype(String prototypeDrawingId)
		{
			var prototype = Items.FirstOrDefault(d => d.InstanceId == prototypeDrawingId);
			if (prototype == null)
			{
				return;
			}

			// Points are copied as well, so the finished drawing keeps the position placed with
			// the prototype.
			var drawingMemento = _copyDrawingSettingsService.CopySettingsAndPoints(prototype);
			_memento.Drawings.Add(drawingMemento);
			// The new drawing starts with its frame selected.
			SelectDrawingFrame(AddDrawingFromMemento(drawingMemento));
			// Clears every prototype, including the one just copied, so it leaves Items.
			DeleteDrawingPrototypes();
			SaveSettings();
		}

		public void Remove(IMainThreadDrawing drawing)
		{
			ThreadAssert.IsMain();
			// Prototypes are recognised only by the IMainThreadDrawingPrototype interface. Any
			// other drawing must be in _drawingToMementoMap.
			if (drawing is IMainThreadDrawingPrototype)
			{
				RemoveDrawingPrototype(drawing);
			}
			else
			{
				RemoveRealDrawing(drawing);
			}
		}

		public void DeleteDrawingPrototypes()
		{
			_drawingPrototypes.Clear();
		}

		private void RemoveRealDrawing(IMainThreadDrawing drawing)
		{
			// The dictionary indexer throws KeyNotFoundException for a drawing this repository did
			// not add as finished.
			var drawingMemento = _drawingToMementoMap[drawing];
			_memento.Drawings.Remove(drawingMemento);
			// Detaching the handlers stops a removed drawing from starting further saves.
			drawing.SettingsChanged -= OnDrawingChanged;
			drawing.PointsUpdatedFromMainThread -= OnDrawingChanged;
			drawing.PointsUpdatedFromUiThread -= OnDrawingChanged;
			_finishedDrawings.Remove(drawing);
			// The save runs after the memento entry is gone. The map entry is removed last.
			SaveSettings();
			_drawingToMementoMap.Remove(drawing);
		}

		private void RemoveDrawingPrototype(IMainThreadDrawing drawing)
		{
			_drawingPrototypes.Remove(drawing);
		}

		private void AddRealDrawing(String symbolName,
		                            DrawingType drawingType)
		{
			// The new memento gets the symbol and the chart's current default magnet type.
			var drawingMemento = CreateDrawingMemento(symbolName, drawingType);
			_memento.Drawings.Add(drawingMemento);
			AddDrawingFromMemento(drawingMemento);
			SaveSettings();
		}

		private void RestoreDrawingsFromMemento()
		{
			foreach (var drawingMemento in _memento.Drawings)
			{
				AddDrawingFromMemento(drawingMemento);
			}
		}

		private IMainThreadDrawing AddDrawingFromMemento(DrawingMemento drawingMemento,
		                                                 String originalDrawingId = null)
		{
			// All three change events route to OnDrawingChanged, so a settings edit or a points
			// update from either thread saves the memento.
			var drawing = _drawingFactory.Create(drawingMemento, originalDrawingId);
			drawing.SettingsChanged += OnDrawingChanged;
			drawing.PointsUpdatedFromMainThread += OnDrawingChanged;
			drawing.PointsUpdatedFromUiThread += OnDrawingChanged;
			// Dictionary.Add throws ArgumentException if the same drawing instance is added twice.
			_drawingToMementoMap.Add(drawing, drawingMemento);
			_finishedDrawings.Add(drawing);
			return drawing;
		}

		private void AddDrawingPrototype(String symbolName,
		                                 DrawingType drawingType)
		{
			// Clearing first replaces any earlier prototype instead of keeping both.
			_drawingPrototypes.Clear();
			var drawing = _drawingFactory.CreatePrototype(symbolName, drawingType);
			_drawingPrototypes.Add(drawing);
		}

		private static void SelectDrawingFrame(IMainThreadDrawing mainThreadDrawing)
		{
			// The first matching pattern wins, so a drawing implementing several listed interfaces
			// takes the earliest arm. Vertical and horizontal lines select nothing. The
			// retracement, arc, timezones and fan drawings reuse BeamSelectedShape.Frame. Any
			// other type throws InvalidOperationException.
			var selectedShape = mainThreadDrawing switch
			              {
				              IVerticalLine    => SelectedShape.Nothing,
				              IHorizontalLine  => SelectedShape.Nothing,
				              IMainThreadBeam                    => new SelectedBeam(BeamSelectedShape.Frame),
				              IMainThreadTriangle                => new SelectedTriangle(TriangleSelectedShape.Frame),
				              IMainThreadText                    => new SelectedText(RectangleSelectedShape.Frame),
				              IMainThreadEllipse                 => new SelectedEllipse(RectangleSelectedShape.Frame),
				              IMainThreadRectangle               => new SelectedRectangle(RectangleSelectedShape.Frame),
				              IMainThreadPitchfork               => new SelectedPitchfork(PitchforkSelectedShape.Frame),
				              IMainThreadFibonacciRetracement    => new SelectedFibonacciRetracement(BeamSelectedShape.Frame),
				              IMainThreadFibonacciExpansion      => new SelectedFibonacciExpansion(FibonacciExpansionSelectedShape.Frame),
				              IMainThreadEquidistantPriceChannel => new SelectedEquidistantPriceChannel(EquidistantPriceChannelSelectedShape.Frame),
				              IMainThreadFibonacciArc            => new SelectedFibonacciArc(BeamSelectedShape.Frame),
				              IMainThreadFibonacciTimezones      => new SelectedFibonacciTimezones(BeamSelectedShape.Frame),
				              IMainThreadFibonacciFan            => new SelectedFibonacciFan(BeamSelectedShape.Frame),
				              _                                  => throw new InvalidOperationException()
			              };

			mainThreadDrawing.SetSelectedShapeFromMainThread(selectedShape);
		}

		/// <summary>
		/// The drawing argument is unused, because every change saves the entire memento.
		/// </summary>
		private void OnDrawingChanged(IMainThreadDrawing obj)
		{
			SaveSettings();
		}

		private void SaveSettings()
		{
			// The returned task is handed to IgnoreResult rather than awaited, so callers continue
			// without waiting for the write.
			_persistenceService.SaveMementoByTypeAsync(typeof(AllDrawingsMemento)).IgnoreResult();
		}

		private DrawingMemento CreateDrawingMemento(String symbolName,
		                                            DrawingType drawingType)
		{
			// The factory picks the memento type from drawingType. Symbol and magnet are filled in
			// afterwards.
			var drawingMemento = _drawingMementoFactory.Create(drawingType);
			drawingMemento.SymbolName = symbolName;
			drawingMemento.MagnetType = _chartDefaultMagnetTypeProvider.MagnetType;
			return drawingMemento;
		}

		#region IDisposable

		public void Dispose()
		{
			// Items includes prototypes as well as finished drawings. Collections and memento are
			// left unchanged.
			foreach (var drawing in Items)
			{
				drawing.SettingsChanged -= OnDrawingChanged;
				drawing.PointsUpdatedFromMainThread -= OnDrawingChanged;
				drawing.PointsUpdatedFromUiThread -= OnDrawingChanged;
			}
		}

		#endregion
	}
}
