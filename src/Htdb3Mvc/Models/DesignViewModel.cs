/*
 * Defines the mitigation view models shown in the grid. Each MitigationViewModel carries an id, a
 * description and a CheckedList that maps mitigation types to checked flags, which
 * CheckedListFactory fills when the model is constructed. The data annotations drive MVC display
 * and validation, and they select the CheckedListMitigationType editor template for the type list.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Htdb3Mvc.Models
{
    /// <summary>
    /// Empty base type that only groups the design view models under one type.
    /// </summary>
    public abstract class DesignViewModel
    {
    }

    public class MitigationViewModel : DesignViewModel
    {
        private int _mitigationId;
        [System.ComponentModel.DisplayName("Id")]
        [System.ComponentModel.DataAnnotations.Editable(false)]
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
        public int MitigationId
        {
            get { return _mitigationId; }
            set { _mitigationId = value; }
        }
        private string _description;
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Text)]
        [System.ComponentModel.DataAnnotations.StringLength(256)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        private CheckedList<CheckedListMitigationTypeViewModel> _mitigationTypeList;
        [System.ComponentModel.DisplayName("Mitigation Types")]
        [System.ComponentModel.DataAnnotations.UIHint("CheckedListMitigationType")]
        public CheckedList<CheckedListMitigationTypeViewModel> MitigationTypes
        {
            get { return _mitigationTypeList; }
            set { _mitigationTypeList = value; }
        }
        /// <summary>
        /// Parameterless constructor for model binding. Passing -1 leaves every type unchecked,
        /// because no type id plus one equals -1.
        /// </summary>
        public MitigationViewModel()
        {
            MitigationTypes = CheckedListFactory.GetMitigationTypeListForMitigation(-1);
        }

        public MitigationViewModel(int id, string desc)
        {
            MitigationId = id;
            Description = desc;
            MitigationTypes = CheckedListFactory.GetMitigationTypeListForMitigation(id);
        }
    }

    public class CheckedListMitigationTypeViewModel
    {
        private int _mitigationTypeId;
        public int MitigationTypeId
        {
            get { return _mitigationTypeId; }
            set { _mitigationTypeId = value; }
        }
        private string _name;
        [System.ComponentModel.DataAnnotations.Required]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
    }

    /// <summary>
    /// Maps each item to its checked state. CheckedListMitigationTypeViewModel does not override
    /// equality, so keys compare by reference and a lookup needs the same instance.
    /// </summary>
    public class CheckedList<T> : Dictionary<T, bool>
    {
    }

    public class CheckedListFactory
    {
        public static CheckedList<CheckedListMitigationTypeViewModel> GetMitigationTypeListForMitigation(int mitigationId)
        {
            CheckedList<CheckedListMitigationTypeViewModel> mitigationTypes = new CheckedList<CheckedListMitigationTypeViewModel>();

            string[] typeNames = { "One", "Two", "Three" };
            CheckedListMitigationTypeViewModel mtype;
            foreach (string type in typeNames)
            {
                mtype = new CheckedListMitigationTypeViewModel();
                // IndexOf gives ids 0, 1 and 2 for the three names. It returns the first match, so
                // the names must stay distinct for the ids to stay distinct.
                mtype.MitigationTypeId = Array.IndexOf(typeNames, type);
                mtype.Name = type;
                // An item is checked when the mitigation id equals its type id plus one. For
                // example, mitigation 2 checks only "Two", whose id is 1.
                mitigationTypes.Add(mtype, mitigationId == mtype.MitigationTypeId + 1);
            }
            return mitigationTypes;
        }
    }
}
