using System;
using System.Data;
using BelvaLor.Utils;

namespace BelvaLor.Info
{
    /// <summary>
    /// Enthält Informationen  zu einem Rezept.
    /// </summary>
    public class RecipeInfo
    {
        private string _name;
        private string _fileName;
        private RecipeCarbsEnum _recipeCarbs;
        private RecipeTypeEnum _recipeType;
        
        /// <summary>
        /// Name des Rezepts
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        
        /// <summary>
        /// Dateiname des Rezepts
        /// </summary>
        public string Filename
        {
            get { return _fileName; }
            set { _fileName = value; }
        }
        
        /// <summary>
        /// Enthält Informationen über die Kohlenhydrateinheit des Rezepts.
        /// </summary>
        public RecipeCarbsEnum RecipeCarbs
        {
            get { return _recipeCarbs; }
            set { _recipeCarbs = value; }
        }
        
        /// <summary>
        /// Enthält Informationen über den Typ des Rezepts.
        /// </summary>
        public RecipeTypeEnum RecipeType
        {
            get { return _recipeType; }
            set { _recipeType = value; }
        }

        /// <summary>
        /// Konsturktor
        /// </summary>
        /// <param name="name">Rezeptname</param>
        /// <param name="fileName">Dateiname des Rezepts</param>
        /// <param name="recipeCarbs">Kohlenhydrateinheit.</param>
        /// <param name="recipeType">Typ des Rezepts</param>
        public RecipeInfo(string name, string fileName, RecipeCarbsEnum recipeCarbs, RecipeTypeEnum recipeType)
        {
            _name = name;
            _fileName = fileName;
            _recipeCarbs = recipeCarbs;
            _recipeType = recipeType;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="row">DataRow mit Rezeptinformationen.</param>

        public RecipeInfo(DataRow row)
        {
            _name = Converter.ToString(row["recipename"]);
            _fileName = Converter.ToString(row["filename"]);
            // A carbs value of exactly 20 means BE; every other value, including 0, means KH.
            _recipeCarbs = (RecipeCarbsEnum) ((uint)((20 == Converter.ToInt(row["carbs"])) ? RecipeCarbsEnum.LowCarb20 : RecipeCarbsEnum.LowCarb40));
            // The number is cast straight to the enum with no range check, so an unknown number
            // gives an undefined enum value.
            _recipeType = (RecipeTypeEnum)((uint) Converter.ToInt(row["recipeType"]));
        }
    }
}
