/*
 * Makes the base manager's palette tree sort and search by translated display titles, and drops
 * cached objects when the current language changes. Each read of AllObjects first compares the
 * current language with the last one seen, clearing caches before handing back the base tree.
 * Search walks that tree and builds a filtered copy from clones. The copy keeps matching leaves,
 * whole matching containers, and containers with matching descendants, which it marks expanded.
 */
using GTViewModelPalette;
using ModelProcessorControls.Translator;
using System;
using System.Collections.Generic;

namespace ModelProcessor.CommonSource.Managers
{
    public abstract class AbsTranslatedSortedBaseManager : BaseManager
    {
        private string _currentLang;

        protected override IComparer<IPaletteObject> PaletteSorter =>
            new PaletteComparer();

        public override GenericPaletteObject<IPaletteObject> AllObjects
        {
            get
            {
                string currentLang = GTLangUtil.CurrentLang;
                // A null stored language means first access, so caches are cleared. A later null
                // current language never clears them. Example: stored "de", current "en" clears
                // the caches and stores "en".
                if(_currentLang == null || (currentLang != null && !currentLang.Equals(_currentLang)))
                {
                    ClearCaches();
                    _currentLang = currentLang;
                }
                return base.AllObjects;
            }
        }

        public IPaletteObject Search(string searchTerm)
        {
            GenericPaletteObject<IPaletteObject> allObjects = AllObjects;
            return SearchRecursively(searchTerm, allObjects);
        }

        private IPaletteObject SearchRecursively(string searchTerm, IPaletteObject searchIn)
        {
            // The result starts as a clone of the container being searched. The cast requires
            // every searched object to implement IPaletteContainerObject.
            IPaletteContainerObject searchResult = (IPaletteContainerObject)searchIn.Clone();
            foreach(IPaletteObject listedObject in searchIn.Elements)
            {
                // Objects with no elements count as leaves and are kept only if their own title
                // matches.
                if(listedObject.Elements.Count == 0)
                {
                    if(SearchMatches(searchTerm, listedObject))
                    {
                        IPaletteObject objectToAdd = (IPaletteObject)listedObject.Clone();
                        searchResult.Add(objectToAdd);
                    }
                }
                else if (SearchMatches(searchTerm, listedObject))
                {
                    // A container whose own title matches is kept with all its children,
                    // unfiltered.
                    IPaletteObject foundContainer = (IPaletteObject)listedObject.Clone();
                    foreach(IPaletteObject element in listedObject.Elements)
                    {
                        ((IPaletteContainerObject)foundContainer).Add(element);
                    }
                    ((IPaletteContainerObject)foundContainer).UpdateCache();
                    searchResult.Add(foundContainer);
                    foundContainer.IsExpanded = true;
                }
                else
                {
                    // Otherwise the container is searched recursively and kept only if something
                    // below it matched.
                    IPaletteObject foundInSubContainer = SearchRecursively(searchTerm, listedObject);
                    if (foundInSubContainer.Elements.Count > 0)
                    {
                        searchResult.Add(foundInSubContainer);
                        foundInSubContainer.IsExpanded = true;
                    }
                }
            }
            searchResult.UpdateCache();
            return searchResult;
        }

        /// <summary>
        /// Case-insensitive substring test on the translated title, so "box" matches "Boxes".
        /// </summary>
        private bool SearchMatches(string searchTerm, IPaletteObject obj) =>
            GTLangUtil.GetTranslation(obj.DisplayTitleKey).Contains(searchTerm, StringComparison.OrdinalIgnoreCase);

        private class PaletteComparer : IComparer<IPaletteObject>
        {
            public int Compare(IPaletteObject x, IPaletteObject y)
            {
                // Null objects compare as an empty name, so they sort before any non-empty name.
                string nameX = x != null ? GTLangUtil.GetTranslation(x.DisplayTitleKey) : "";
                string nameY = y != null ? GTLangUtil.GetTranslation(y.DisplayTitleKey) : "";
                return string.Compare(nameX, nameY, StringComparison.CurrentCulture);
            }
        }
    }
}
