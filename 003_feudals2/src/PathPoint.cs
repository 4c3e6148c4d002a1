/*
 * A grid cell used as a search node: it extends Tile with a parent link, start and finish flags,
 * and F, G and H scores for a path search to fill in. Costs use 10 per straight step and 14 per
 * diagonal step, and blocked targets are multiplied by 7. mandist gives a Manhattan estimate,
 * price gives the cost of one step, and dist walks the straight line between two points over
 * VisibleMap, charging for each tile it meets. compareTo orders nodes by F.
 */
using System;

namespace feudals2
{
    public class PathPoint : Tile
    {
        //Точка-предок
        public PathPoint parent;

        //Если это начальная точка
        public bool start;

        //Если это конечная точка
        public bool finish;

        //Жадная оценка длины пути, проходящего через эту точку
        public int F;

        //Длина пути от старта до этой точки
        public int G;

        //Прогноз длины пути от этой точки до цели
        public int H;

        public PathPoint(Point p, bool blocked) : base(p.x, p.y, blocked, true, 0) { }
        /// <summary>
        /// Copies only the position and blocked flag from the given tile; the last two Tile
        /// arguments are fixed as in the other constructors.
        /// </summary>
        public PathPoint(Tile p) : base(p.positionX, p.positionY, p.blocked, true, 0) { }
        public PathPoint(int x, int y) : base(x, y, false, true, 0) { }
        public PathPoint(int x, int y, bool blocked) : base(x, y, blocked, true, 0) { }

        //Эвристическая функция (прогнозируемая цена пути)
        public virtual int mandist(PathPoint finish)
        {
            // Manhattan distance times 10. For example, (2,3) to (5,1) gives 10*(3+2)=50.
            return 10 * (Math.Abs(this.positionX - finish.positionX) + Math.Abs(this.positionY - finish.positionY));
        }

        //Фактическое расстояние пути между двумя точками. 
        //Считывается по линии въезда на тайл, чтобы учесть видимость препятствий
        public virtual int dist(PathPoint finish)
        {
            // A, B and C are the coefficients of the line Ax+By+C=0 through both points; both
            // endpoints satisfy it.
            int A = this.positionY - finish.positionY;
            int B = finish.positionX - this.positionX;
            int C = this.positionX * finish.positionY - finish.positionX * this.positionY;

            int path = 0,
                sign, x, y;

            // When the x values differ, the walk moves one column at a time, so the number of
            // steps equals |dx| even on a steep line. For example, (0,0) to (1,5) charges one
            // tile.
            if (this.positionX != finish.positionX)
            {
                if (finish.positionX < this.positionX)
                    sign = -1;
                else
                    sign = 1;

                x = this.positionX;
                do
                {
                    x += (int)sign;
                    // Solves the line for y; B is nonzero here. The cast truncates toward zero.
                    // For example, from (0,0) to (4,2), x=1..4 gives y=0,1,1,2.
                    y = (int)((float)(A * x + C) / (float)(-B));

                    Tile block = VisibleMap.getTile(x, y);
                    if (block == null)
                    {
                        // A tile missing from VisibleMap costs 7000, a blocked tile 70 and a free
                        // tile 10. In a do-while loop, continue still checks the loop condition,
                        // so the walk always stops at finish; one blocked tile among three gives
                        // 90.
                        path += 7000;
                        continue;
                    }
                    if (block.blocked)
                    {
                        path += 7 * 10;
                        continue;
                    }

                    path += 10;
                } while (x != finish.positionX);
            }
            else if (this.positionY != finish.positionY)
            {
                // This branch handles a vertical line, where A is nonzero, and x is solved from
                // the line in the same way.
                if (finish.positionY < this.positionY)
                    sign = -1;
                else
                    sign = 1;

                y = this.positionY;
                do
                {
                    y += (int)sign;
                    x = (int)((float)(B * y + C) / (float)(-A));

                    Tile block = VisibleMap.getTile(x, y);
                    if (block == null)
                    {
                        path += 7000;
                        continue;
                    }
                    if (block.blocked)
                    {
                        path += 7 * 10;
                        continue;
                    }

                    path += 10;
                } while (y != finish.positionY);
            }
            else
            {
                // Identical positions cost 0 without looking up any tile.
                return 0;
            }

            return path;
        }

        //Вычисляет "базовую цену",показывающую дистанцию между этой точкой и точкой назначения.
        public virtual int price(PathPoint finish)
        {
            // Adjacency is not checked: (0,0) to (0,5) still returns 10. A blocked target costs 70
            // in a straight line and 98 diagonally.
            if (this.positionX == finish.positionX || this.positionY == finish.positionY)
            {
                if (finish.blocked)
                    return 7 * 10;
                else
                    return 10;
            }
            else
            {
                if (finish.blocked)
                    return 14 * 7;
                else
                    return 14;
            }
        }

        //Вычисляет "базовую цену",показывающую дистанцию между этой точкой и точкой назначения.
        public virtual int price1(PathPoint finish)
        {
            // Returns the same value as price for every input.
            if (this.positionX == finish.positionX || this.positionY == finish.positionY)
            {
                if (finish.blocked)
                    return 7 * 10;
                else
                    return 10;
            }
            else
            {
                if (finish.blocked)
                    return 14 * 7;
                else
                    return 14;
            }
        }

        //Сравнение позиций точек. true, если позиции равны.
        public bool Equals(PathPoint second)
        {
            // Compares position only, ignoring flags and scores; second must not be null.
            return (this.positionX == second.positionX && this.positionY == second.positionY);
        }

        //Помечает точку как начало пути
        public virtual void setAsStart()
        {
            this.start = true;
        }

        //Помечает точку как конец пути
        public virtual void setAsFinish()
        {
            this.finish = true;
        }

        public virtual int compareTo(PathPoint q)
        {
            // Orders nodes by F, lowest first; nodes with equal F compare as 0 whatever their
            // positions.
            return (this.F < q.F) ? -1 : ((this.F > q.F) ? 1 : 0);
        }
    }
}
