/*
 * Holds the fields of one available-update record. Each one is exposed through a get/set property
 * that stores and returns the value with no checks or conversion, so the object is a plain data
 * carrier that callers can fill and read in any order.
 */
using System;
using SolroNor;

namespace SolroNor
{
    public class AvailabaleUpdate
    {
        private int _avlUpdateId;
        private DateTime _availableOn;
        private string _softwareVersion;
        private DateTime _insertDate;
        private DateTime _updateDate;
        /// <summary>
        /// Typed as object rather than DateTime, so it can hold null or any value the caller
        /// assigns; readers must check its runtime type before using it as a date.
        /// </summary>
        private object _deleteDate;
        private bool _isDBupdate;
        private bool _isDeleted;
        /// <summary>
        /// Also typed as object, with no conversion on set or get.
        /// </summary>
        private object _option;
        /// <summary>
        /// A second integer id kept apart from _avlUpdateId; nothing in this class links the two.
        /// </summary>
        private int _avlUpdDescId;
        private string _title;
        private string _description;

        public int AvlUpdateId
        {
            get { return _avlUpdateId; }
            set { _avlUpdateId = value; }
        }
        public DateTime AvailableOn
        {
            get { return _availableOn; }
            set { _availableOn = value; }
        }
        public string SoftwareVersion
        {
            get { return _softwareVersion; }
            set { _softwareVersion = value; }
        }
        public DateTime InsertDate
        {
            get { return _insertDate; }
            set { _insertDate = value; }
        }
        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set { _updateDate = value; }
        }
        public object DeleteDate
        {
            get { return _deleteDate; }
            set { _deleteDate = value; }
        }
        public bool IsDBupdate
        {
            get { return _isDBupdate; }
            set { _isDBupdate = value; }
        }
        public bool IsDeleted
        {
            get { return _isDeleted; }
            set { _isDeleted = value; }
        }
        public object Option
        {
            get { return _option; }
            set { _option = value; }
        }
        public int AvlUpdDescId
        {
            get { return _avlUpdDescId; }
            set { _avlUpdDescId = value; }
        }
        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

       
    }
}
