/*
 * Models one box in a nesting chain, linked to its outer box and its single inner box. AddedChild
 * walks down to the innermost box and applies type rules there: A takes B or C, B takes C, and C
 * takes nothing. A defective A takes only a C, and a defective B takes nothing. ReadyForPackaging
 * checks whether the innermost box closes the chain, and PrintBoxRecursively writes the chain from
 * the outermost box inward.
 */
using System;

namespace DobozFeladat
{
    public class Box
    {

        public char Type { get; set; }
        public bool IsDefected = false;
        public Box Parent = null;
        public Box Child = null;

        
        public Box(char Type)
        {
            this.Type = Type;
        }

        public Box(char Type, bool IsDefected)
        {
            this.Type = Type;
            this.IsDefected = IsDefected;
        }


        /// <summary>
        /// Returns true when newbox was linked into this chain. The defective checks run before the
        /// Child check, so a defective A links a C to itself without descending.
        /// </summary>
        public bool AddedChild(Box newbox)
        {
            if (IsDefected)
            {
                if (Type == 'A')
                {
                    if (newbox.Type == 'C')
                    {
                        SetChildParentProperties(newbox);
                        return true;
                    }
                    return false;
                } else if (Type == 'B')
                {
                    return false;
                }
            }

            if (Child == null)
            {
                if (Type == 'A' && (newbox.Type == 'B' || newbox.Type == 'C'))
                {

                    SetChildParentProperties(newbox);
                    return true;
                } 
                else if (Type == 'B' && newbox.Type == 'C')
                {
                    SetChildParentProperties(newbox);
                    return true;
                }

            } else
            {
                return Child.AddedChild(newbox);
            }
            return false;
               
               
        }

        public void SetChildParentProperties(Box newbox)
        {
            Child = newbox;
            newbox.Parent = this;
        }

        /// <summary>
        /// True when the innermost box is a C or a defective B, since neither can take another box.
        /// </summary>
        public bool ReadyForPackaging()
        {
            if (Child != null)
            {
                return Child.ReadyForPackaging();
                
            } else
            {
                if (Type == 'B' && IsDefected == true)
                {
                    return true;
                } else if (Type == 'C')
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes the types on one line and returns only the innermost type as a string.
        /// </summary>
        public string PrintBoxRecursively()
        {
            if(Child != null)
            {
                Console.Write(Type);
                return Child.PrintBoxRecursively();
            } else
            {
                Console.WriteLine(Type);
                return string.Format("{0}",Type);
            }
        }






    }
}
