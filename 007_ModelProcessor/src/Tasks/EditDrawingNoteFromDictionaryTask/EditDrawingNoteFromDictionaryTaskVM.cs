/*
 * Connects the drawing note dictionary task's settings view to its data model. It overrides
 * DataModel with the concrete type, and each setter passes a store lambda, the old value and the
 * new one to SetDmProperty.
 */
using ModelProcessor.Tasks.Attributes;

namespace ModelProcessor.Tasks.EditDrawingNoteFromDictionaryTask
{
    [SettingsView(typeof(EditDrawingNoteFromDictionaryTaskView))]
    public sealed class EditDrawingNoteFromDictionaryTaskVM : AbsTaskWithDictionaryVM
    {
        /// <summary>
        /// Typed reference to the same data model given to the base constructor.
        /// </summary>
        private EditDrawingNoteFromDictionaryTaskDM dm;

        public EditDrawingNoteFromDictionaryTaskVM(EditDrawingNoteFromDictionaryTaskDM dm) : base(dm)
        {
            this.dm = dm;
        }

        /// <summary>
        /// Narrows the base DataModel to EditDrawingNoteFromDictionaryTaskDM, so callers reach the
        /// note settings without a cast.
        /// </summary>
        public override EditDrawingNoteFromDictionaryTaskDM DataModel
        {
            get { return dm; }
        }
        public EditDrawingNoteTranslateSource TranslateSource
        {
            get { return dm.TranslateSource; }
            set { SetDmProperty(val => dm.TranslateSource = val, TranslateSource, value); }
        }
        public bool OnlyOnCurrentSheet
        {
            get { return dm.OnlyOnCurrentSheet; }
            set { SetDmProperty(val => dm.OnlyOnCurrentSheet = val, OnlyOnCurrentSheet, value); }
        }
        public DrawingNoteTranslationNotFoundAction TranslationNotFoundAction
        {
            get { return dm.TranslationNotFoundAction; }
            set { SetDmProperty(val => dm.TranslationNotFoundAction = val, TranslationNotFoundAction, value); }
        }
    }
}
